/*
 * Holds app-wide settings as static read-only properties, most of them fixed strings and a few
 * chosen by isRuStore or by the runtime platform. It also defines a XAML markup extension that
 * loads embedded images, and AppConfig, a configuration refreshed from the network. AppConfig's
 * static constructor first restores the saved copy from Prefs under "app_config", or uses the
 * field defaults. DownloadAppConfig then fetches JSON through Get at most once per three hours,
 * replaces current, saves it, stores the attempt time and raises onChanged. It finishes by calling
 * LManager.CheckL(true).
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using teacher.module.Models;
using teacher.module.Services;
using teacher.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher
{
    public static class ProjectSettings
    {
        /// <summary>
        /// A mutable static flag: the ad id properties below are expression-bodied, so they read it
        /// again on every access and follow a change at runtime.
        /// </summary>
        public static bool isRuStore = false;

        public static string ANDROID_yandexMetricaAppId => "<ANDROID_METRICA_APP_ID>";

        public static string ANDROID_yandexAdsInterstitialId => isRuStore ? "<RUSTORE_ADS_INTERSTITIAL_ID>" : "<ANDROID_ADS_INTERSTITIAL_ID>";
        public static string ANDROID_yandexAdsVideoId => isRuStore ? "<RUSTORE_ADS_VIDEO_ID>" : "<ANDROID_ADS_VIDEO_ID>";

        public static string IOS_yandexMetricaAppId =>  "<IOS_METRICA_APP_ID>";

        public static string IOS_yandexAdsInterstitialId => "<IOS_ADS_INTERSTITIAL_ID>";
        public static string IOS_yandexAdsVideoId => "<IOS_ADS_VIDEO_ID>";

        /// <summary>
        /// Being expression-bodied, this builds a new array on every access, so callers may change
        /// the result without affecting later reads.
        /// </summary>
        public static string[] IOS_LastPaidVersions => new string[] { "3.6.15", "3.6.17", "3.6.15", "3.6.17", "3.6.15" };
        public static int IOS_LastPaidVersionCode => 5;

        public static string SKU_NoAds => "noads_1";

        /// <summary>
        /// The year is taken from the clock at each read, and the version comes from
        /// VersionTracking.
        /// </summary>
        public static string menuAppName => string.Format("Репетитор-{0}, v{1}", DateTime.Now.Year, VersionTracking.CurrentVersion);
        public static string menuBuyCategory => "РАЗДЕЛ БЕСПЛАТНЫХ ПОДАРКОВ ";

        public static string bookmarksName => "Закладки";
        public static string notesName => "Заметки";
        public static string qaName => "Вопросы и ответы";
        public static string streaksName => "Серии";
        public static string vocabName => "Словарь";
        public static string menuProfile => "Профиль";
        public static string menuLearn => "Учить";
        public static string menuReviews => "Отзывы";
        public static string menuAboutApp => "О приложении";
        public static string menuDev => "Другие приложения";
        public static Color MenuCategoryGradient => Color.FromHex("#2995b2");

        /// <summary>
        /// Only Android gets the first label; every other platform gets the second.
        /// </summary>
        public static string menuBuyButton {
            get {
                if(Device.RuntimePlatform == Device.Android)
                {
                    return "В Google Play";
                }
                else
                {
                    return "В AppStore";
                }
            }
        }

        public static int oldAppSiteCode => 163;
        public static int newAppSiteCode => 2;

        public static string databaseURL => "https://files.example/db/database.lp";

        public static string appConfigURL => "https://files.example/app_config/app_config.tch";

        public static string uniKey => "<UNI_KEY>";

        /// <summary>
        /// Stored as licence and session once the store reports the full version bought.
        /// </summary>
        public static string FirstLicenceRecord => "store_purchase";

        public static string androidMarketURL => "https://play.google.com/store/apps/details?id=" + AppInfo.PackageName;

        public static string iosMarketURL => "https://apps.apple.com/app/id<IOS_APP_ID>";

        public static int defaultDatabaseVersion => 2;

        public static int defaultBlockSize => 10;
        public static string bugReportDisclaimer => @"Если вы обнаружили проблему, при попытке решения которой вы зашли в данный раздел, пожалуйста, опишите проблему здесь. Мы обрабатываем все сообщения и отвечаем на них в порядке поступления. Когда ответим — уведомим вас отдельным сообщением.";
        /// <summary>
        /// An empty array, so no feature is listed here; each read returns a new array.
        /// </summary>
        public static PaidFeature[] paidFeatures => new PaidFeature[] {
        };

        /// <summary>
        /// Three features are listed, and each read returns a new array.
        /// </summary>
        public static PaidFeature[] videoAdsFeatures => new PaidFeature[] {
            PaidFeature.Search, PaidFeature.Exam, PaidFeature.Errors
        };

        public static string patchNotes => @"
";
    }

    /// <summary>
    /// ContentProperty lets XAML give Source as the element's text content rather than as an
    /// attribute.
    /// </summary>
    [ContentProperty ("Source")]
    public class ImageResourceExtension : IMarkupExtension
    {
        public string Source { get; set; }
        public object ProvideValue (IServiceProvider serviceProvider)
        {
            // A missing Source yields no image instead of an exception from the resource lookup.
            if (Source == null) {
                return null;
            }
            // Resolves the resource id in the assembly that declares this class, so images must be
            // embedded there.
            return ImageSource.FromResource (Source, typeof(ImageResourceExtension).GetTypeInfo ().Assembly);
        }
    }
}

namespace teacher
{
    public class MenuLink
    {
        public string name;
        public string link;
    }
    public class AppConfig
    {
        public string scode;
        public string starterPackString;
        public string starterPackDesc;
        public string discontString;
        public string discontButton;
        public string discontUrl;
        /// <summary>
        /// When JSON is deserialized into this class, any field the JSON omits keeps its
        /// initializer value, such as this 2.
        /// </summary>
        public int discontNextDaysMin = 2;
        public int discontNextDaysMax = 5;
        public int interval = 12;
        public int interval_min = 8;
        public int interval_count = 30;
        public int vidint = 3;
        public int licint = 3;

        public string rateUsCaption = "Вам понравилась Репетитор.роо";
        public string rateUsQuestionOne = "Поделитесь с нами своими впечатлениями";
        public string rateUsQuestionTwo = "Впечатления от школьной общественной репетиторской системы Репетитор.роо ";
        public string rateUsButtonYes = "Я с удовольствием оценю";
        public string rateUsButtonNo = "Возможно в другой раз";
        public bool showRateUs = false;
        public bool freeRateUs = false;
        public int rateUsInterval = 3;
        public string disabled;
        public string message;
        public bool useFastBuy = false;

        public string message_ads_watch_title = "Бесплатный доступ";
        public string message_ads_watch = "Посмотрите короткое видео, чтобы открыть эту функцию.";
        public string message_ads_watch_accept = "Смотреть";
        public string message_ads_watch_cancel = "Отмена";
        public string message_ads_loading = "Видео сейчас недоступно, попробуйте позже.";
        public string common_close = "Закрыть";
        public string rateUsNo = "Не сейчас";
        public string rateUsOk = "Оценить";
        public string contactString = "Чтобы получить код активации, напишите нам.";
        public string contactButton = "Написать";

        /// <summary>
        /// Starts empty, so a config whose JSON leaves out menu links still has a list to
        /// enumerate.
        /// </summary>
        public List<MenuLink> menuLinks = new List<MenuLink>();

        public static AppConfig current;
        /// <summary>
        /// Raised only after a downloaded config has replaced current, and not when the saved copy
        /// is restored at startup.
        /// </summary>
        public static event Action<AppConfig> onChanged;

        private static System.Net.Http.HttpClient client;

        /// <summary>
        /// One HttpClient is created lazily and reused for every call. A non-success status throws,
        /// with the response body as the message.
        /// </summary>
        public static async System.Threading.Tasks.Task<string> Get (string url)
        {
            if (client == null) {
                client = new System.Net.Http.HttpClient ();
            }
            using (var message = new System.Net.Http.HttpRequestMessage (System.Net.Http.HttpMethod.Get, url)) {
                var response = await client.SendAsync (message);
                var responseString = await response.Content.ReadAsStringAsync ();
                if (response.IsSuccessStatusCode) {
                    return responseString;
                } else {
                    throw new Exception (responseString);
                }
            }
        }
        /// <summary>
        /// async void, so callers cannot await it or see its errors. Download failures are caught
        /// below, and CheckL still runs afterwards.
        /// </summary>
        public static async void DownloadAppConfig ()
        {
            try{
                var dtl = DateTime.Now;
                // With no stored time, the default is three days ago. On first run the gap is
                // therefore 72 hours and a download happens. Example: stored 10:00, now 12:30
                // gives 2.5 hours, so the fetch is skipped.
                var dtp = new DateTime (Preferences.Get ("db_app_config_last_try_ticks", (DateTime.Now - new TimeSpan (3, 0, 0, 0)).Ticks));
                if (((dtl - dtp).TotalHours) >= 3) {
                    var newAppConfig = Newtonsoft.Json.JsonConvert.DeserializeObject (await Get (MockDataStore.appConfigURL), typeof(AppConfig)) as AppConfig;
                    if (newAppConfig != null) {
                        current = newAppConfig;
                        module.Services.Prefs.Save (current, "app_config");
                        // The time is stored only after a non-null config arrives, so failed or
                        // empty fetches are retried on the next call.
                        Preferences.Set ("db_app_config_last_try_ticks", dtl.Ticks);
                        // Copying the delegate to a local first means a handler removed between
                        // the check and the invoke cannot cause a null call.
                        var Action = onChanged;
                        if (Action != null) {
                            Action.Invoke (current);
                        }
                    }
                }
            } catch{ }
            // Reached whether the download was skipped, succeeded or threw.
            await module.Services.LManager.CheckL (true);
        }

        /// <summary>
        /// Runs before the first use of AppConfig, so current is set before DownloadAppConfig or
        /// any reader touches it.
        /// </summary>
        static AppConfig ()
        {
            current = module.Services.Prefs.Load ("app_config", new AppConfig ());
        }
    }
}
