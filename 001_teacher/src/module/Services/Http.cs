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
    /// Names of the order server's methods.
    /// </summary>
    public static class M
    {
        public const string CREATEORDER = "addOrder";
    }

    /// <summary>
    /// Requests to the app's server (the same api2.php as ApiManager's addresses).
    /// </summary>
    public static class Http
    {
        public enum Request
        {
            GET,
            POST
        }

        static readonly HttpClient client = new HttpClient();

        public static bool IsOnline()
        {
            return Connectivity.NetworkAccess == NetworkAccess.Internet;
        }

        public static Uri GetUri(UriType type, string method)
        {
            return new Uri("https://api.example/api2.php?os=" + ProjectSettings.newAppSiteCode + "&func=" + method + "&with_script");
        }

        /// <summary>
        /// Returns the reply's text, or null when the server can't be reached or answers with an
        /// error status. A POST sends json as the body.
        /// </summary>
        public static async Task<string> ExecuteAsync(Uri uri, Request request, string json)
        {
            try
            {
                using (var message = new HttpRequestMessage(request == Request.POST ? HttpMethod.Post : HttpMethod.Get, uri))
                {
                    if (request == Request.POST)
                        message.Content = new StringContent(json ?? "", Encoding.UTF8, "application/json");
                    using (var response = await client.SendAsync(message))
                    {
                        if (!response.IsSuccessStatusCode)
                            return null;
                        return await response.Content.ReadAsStringAsync();
                    }
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
