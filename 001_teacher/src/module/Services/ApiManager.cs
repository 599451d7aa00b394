/*
 * Holds process-wide hook delegates and the server endpoint addresses used by the app's services.
 * The hooks start null and are assigned elsewhere. Callers such as Analytics and IAPManager check
 * for null before invoking, so an unassigned hook is simply skipped. Each address is a computed
 * property, rebuilt on every read from the current ProjectSettings values.
 */
using System;
using System.Net.Http;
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
    public static class ApiManager
    {
        public static Action<String, Exception> ReportError = null;
        public static Action<String> ReportEvent = null;
        public static Action<String> ActivatedPostback = null;
        public static Func<Task> PreloaderEvent = null;
        public static Func<Task> InterstitialAdsEvent = null;
        public static Func<Task<bool>> VideoAdsEvent = null;
        public static Func<bool> CanShowVideoAds = null;
        /// <summary>
        /// IAPManager calls this with false and treats a true result as an owned paid version
        /// before it asks the store.
        /// </summary>
        public static Func<bool, Task<bool>> CheckPaidVersion = null;
        public static Func<Task> GDPREvent = null;

        public static string PostOrderWithPromoURL { get { return "https://api.example/api2.php?func=addOrderPromo&os="+ProjectSettings.newAppSiteCode.ToString()+"&with_script"; } }
        public static string PostOrderURL { get { return "https://api.example/api2.php?func=addOrder&os="+ProjectSettings.newAppSiteCode.ToString()+"&with_script"; } }
        public static string PayForOrderURL { get { return "https://api.example/api2.php?func=increasePrice&with_script"; } }
        public static string CheckOrderURL { get { return "https://api.example/api2.php?func=checkOrder&os="+ProjectSettings.newAppSiteCode.ToString()+"&with_script"; } }
        public static string GetPriceSingle { get { return "https://api.example/api2.php?func=getPrices&with_script&os="+ProjectSettings.newAppSiteCode.ToString(); } }
        public static string GetPriceDouble { get { return "https://api.example/api2.php?os="+ProjectSettings.newAppSiteCode.ToString()+"&func=getPrices2&with_script"; } }
        public static string SuggestComment { get { return "https://api.example/api2.php?func=suggestComment."; } }
        /// <summary>
        /// Ends in .ru when ProjectSettings.isRuStore is true and in .json otherwise, after the os
        /// parameter.
        /// </summary>
        public static string keyURL { get {return @"https://api.example/api2.php?os="+ ProjectSettings.newAppSiteCode.ToString()+@"&func=getKey."+(ProjectSettings.isRuStore?"ru":"json"); } }
    }
}
