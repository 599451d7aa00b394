/*
 * Checks a stored serial and session pair against remote endpoints and clears both values when
 * they are rejected. RequestActivationX tries the new activation endpoint first and falls back to
 * the old one. Every request goes through Get, which shares one lazily created HttpClient and
 * returns null on any exception or non-success status. CheckL runs L in an endless loop every
 * AppConfig.current.licint minutes, and the static isRunning flag lets only the first caller start
 * that loop.
 */
using Acr.UserDialogs;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace teacher.module.Services
{
    public static class LManager
    {
        private static string URL_ACTIVATION = "https://portal.example/sosh/sl/a.php?k=" + ProjectSettings.newAppSiteCode + "&s={0}";
        private static string URL_ACTIVATION_OLD = "https://portal.example/sfon/app/app.php?app=true&k=" + ProjectSettings.oldAppSiteCode + "&s={0}";
        private static string URL_VALIDATION = "https://portal.example/sosh/sl/v.php?k={0}&s={1}";
        private static string model = "https://portal.example/sosh/sl/m.php";
        private static HttpClient httpClient = null;
        private static bool isRunning = false;

        public static async Task<string> RequestActivationX(string serial)
        {
            var result = await Get(String.Format(URL_ACTIVATION, serial));
            // A reply counts as accepted unless it is null, exactly "NOT FOUND", or contains
            // "DENIDED"; otherwise the old endpoint is asked.
            if (result != null && result != "NOT FOUND" && !result.Contains("DENIDED"))
            {
                return result;
            }

            // Request old activation
            result = await Get(String.Format(URL_ACTIVATION_OLD, serial));
            // For the old endpoint, a body containing "<html>" is also treated as a rejection, and
            // null is returned when both endpoints fail.
            if (result != null && result != "NOT FOUND" && !result.Contains("<html>"))
            {
                return result;
            }
            return null;
        }

        public static async Task<bool> ValidateActivation(string serial, string session)
        {
            var resp1 = await Get(String.Format(URL_VALIDATION, serial, session));
            var resp2 = string.Empty;
            if (resp1 != "DENIDED")
            {
                resp2 = await Get("https://portal.example/sosh/sl/v.php?k=" + serial + "&s=" + session);
            }
            // Only an exact "NOT FOUND" makes this false, so a null from Get counts as valid; when
            // resp1 is "DENIDED", resp2 stays empty and the result is true.
            return resp1 != "NOT FOUND" && resp2 != "NOT FOUND";
        }

        public static async Task<string> Get(string url)
        {
            if (httpClient == null)
            {
                httpClient = new HttpClient();
            }

            try
            {
                using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, url))
                {
                    var request = await httpClient.SendAsync(requestMessage);
                    var response = await request.Content.ReadAsStringAsync();
                    // The body is read before the status is checked, and on success every
                    // occurrence of the model URL text is removed from it.
                    if (request.IsSuccessStatusCode)
                    {
                        response = response.Replace(model, null);
                        return response;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch
            {
                return null;
            }
        }

        public static async Task CheckL(bool force = false)
        {
            // With force set, one extra check runs at once even when a loop is already running.
            if (force)
            {
                await L();
            }
            if (isRunning)
            {
                return;
            }

            // Nothing resets isRunning, so after the first call the loop runs for the rest of the
            // process.
            isRunning = true;
            while (true)
            {
                await L();

                // TimeSpan(0, licint, 0) is licint minutes, so a value of 30 gives a 30-minute
                // wait.
                await Task.Delay(new TimeSpan(0, AppConfig.current.licint, 0));
            }
        }

        static async Task L()
        {
            // A missing session clears the serial, and a missing serial clears the session, which
            // keeps the two values set or cleared together.
            if (String.IsNullOrEmpty(Prefs.GetSession()))
            {
                Prefs.SetL(null);
            }

            else if (String.IsNullOrEmpty(Prefs.GetL()))
            {
                Prefs.SetSession(null);
            }

            else if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                // Remote validation runs only with internet access, and offline the stored values
                // are kept.
                if (!await ValidateActivation(Prefs.GetL(), Prefs.GetSession()))
                {
                    Prefs.SetL(null);
                    Prefs.SetSession(null);
                    // The alert is shown only after both values have already been cleared.
                    await UserDialogs.Instance.AlertAsync("Pendaftaran ini tidak lagi aktif. Sila dapatkan kod aktivasi yang baru.");
                }

            }
        }
    }
}
