using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace teacher.module.Services
{
    public enum UriType
    {
        Http
    }

    /// <summary>
    /// Names of the api functions.
    /// </summary>
    public static class M
    {
        public const string CREATEORDER = "createOrder";
    }

    public static class Http
    {
        public enum Request
        {
            GET,
            POST
        }

        public static bool IsOnline()
        {
            return Connectivity.NetworkAccess == NetworkAccess.Internet;
        }

        /// <summary>
        /// The address of an api function, on the same api host as ApiManager's addresses.
        /// </summary>
        public static Uri GetUri(UriType type, string func)
        {
            return new Uri("https://api.example/api2.php?func=" + func + "&os=" + ProjectSettings.newAppSiteCode + "&with_script");
        }

        /// <summary>
        /// Returns the reply body, or null when the request fails or the server answers with an
        /// error status.
        /// </summary>
        public static async Task<string> ExecuteAsync(Uri uri, Request request, string json)
        {
            try
            {
                using (var httpClient = new HttpClient())
                using (var requestMessage = new HttpRequestMessage(request == Request.POST ? HttpMethod.Post : HttpMethod.Get, uri))
                {
                    if (request == Request.POST)
                        requestMessage.Content = new StringContent(json ?? "", Encoding.UTF8, "application/json");
                    var response = await httpClient.SendAsync(requestMessage);
                    var body = await response.Content.ReadAsStringAsync();
                    return response.IsSuccessStatusCode ? body : null;
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
