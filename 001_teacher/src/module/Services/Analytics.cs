/*
 * Sends short diagnostic messages to a remote logging endpoint and forwards error reports to
 * whatever handler ApiManager.ReportError holds. A message travels as a plain-text request body
 * carrying the device Id, the optional Lang value from Prefs.GetL and the message text. The type
 * code and the app package name go in the query string.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using FFImageLoading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Plugin.DeviceInfo;
using teacher.module.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace teacher.module.Services
{
    public class Analytics
    {
        /// <summary>
        /// Shared by all calls and created on first use in SendMessage.
        /// </summary>
        static HttpClient client;

        public static class AnalyticsService
        {
            public static void TrackError(string name, string details)
            {
                // Does nothing when no handler is assigned. The details text becomes the message
                // of a new Exception.
                ApiManager.ReportError?.Invoke(name, new Exception(details));
            }
        }

        public static async Task<String> ReportMessage(string msg)
        {
            return await SendMessage(0, msg);
        }

        static async Task<String> SendMessage(int type, string msg)
        {
            if (client == null)
                client = new HttpClient();

            try
            {
                using (var httpRequest = new HttpRequestMessage(HttpMethod.Get,   string.Format("http://logger.example/appLogger.php?type={0}&package={1}", type, Xamarin.Essentials.AppInfo.PackageName)))
                    {
                        httpRequest.Content = new StringContent("UUID="+ Plugin.DeviceInfo.CrossDeviceInfo.Current.Id+
                               " "+ ( !string.IsNullOrEmpty(Prefs.GetL()) ? "Lang="+Prefs.GetL():"")+
                            "  msg="+msg,Encoding.UTF8,"text/plain");
                        var response = await client.SendAsync(httpRequest);
                        return await response.Content.ReadAsStringAsync();
                    }
                }
                catch
                {
                }
            // Reached only when sending or reading throws, so callers get null instead of an
            // exception.
            return null;
        }
    }
}
