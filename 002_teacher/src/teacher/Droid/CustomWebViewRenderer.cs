/*
 * Android host for the app. A WebView renderer gives every Forms WebView pinch zoom and
 * always-visible scrollbars. MainActivity initializes the plugins and loads App, then wires the
 * static ApiManager and AppConfig events to metrics and ad handlers in OnCreate and removes them
 * in OnDestroy. It also takes over the volume keys for scrolling, the back button on a flyout
 * root, and the text-selection menu of the web page.
 */
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Android.App;
using Android.Views;
using teacher.Droid;
using teacher.Droid.android_module.ads;
using teacher.module.Services;
using teacher.module.Views;
using Android.Content.PM;
using Android.Content;
using Android.OS;
using FFImageLoading.Forms.Platform;
using Rg.Plugins.Popup;
using Com.Yandex.Mobile.Ads.Common;
using Acr.UserDialogs;
using Android.Media;
using Android.Text;
using Android.Util;
using Android.Views.InputMethods;
using Plugin.CurrentActivity;
using teacher.Services;
using Xamarin.Essentials;
using Android.Runtime;
using System.Threading.Tasks;
using System;
using Android.Content.Res;

[assembly: ExportRenderer(typeof(WebView), typeof(CustomWebViewRenderer))]
namespace teacher.Droid
{
    /// <summary>
    /// Registered for the Forms WebView type itself, so every WebView in the app uses this
    /// renderer.
    /// </summary>
    public class CustomWebViewRenderer : WebViewRenderer
    {
        public CustomWebViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);

            // Settings are applied only when an element is attached; on detach NewElement is null.
            if (e.NewElement != null)
            {
                Control.Settings.AllowUniversalAccessFromFileURLs = false;
                Control.Settings.SetSupportZoom(true);
                Control.Settings.BuiltInZoomControls = true;
                // Zoom stays available through pinch gestures while the on-screen zoom buttons are
                // hidden.
                Control.Settings.DisplayZoomControls = false;
                // With fading off and the overlay style, scrollbars stay visible and are drawn
                // over the content edge instead of taking layout space.
                Control.ScrollbarFadingEnabled = false;
                Control.ScrollBarStyle = ScrollbarStyles.OutsideOverlay;
            }
        }
    }
    
    [Activity(Theme = "@style/MainTheme", MainLauncher = true, ConfigurationChanges = global::Android.Content.PM.ConfigChanges.ScreenSize | global::Android.Content.PM.ConfigChanges.Orientation, Icon = "@mipmap/icon")]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity, IInitializationListener
    {
        /// <summary>
        /// Set on every resume, so it refers to the most recently resumed activity and is null
        /// before the first resume.
        /// </summary>
        public static MainActivity Instance { private set; get; }
        /// <summary>
        /// Becomes true after the first config change has been handled, so the disabled-app check
        /// runs only once per activity.
        /// </summary>
        bool m_appConfigLoaded;

        protected override void OnResume()
        {
            Instance = this;
            base.OnResume();
            YaMetrika.ResumeSession(this);
        }

        protected override void OnPause()
        {
            base.OnPause();
            YaMetrika.PauseSession(this);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            UserDialogs.Init(this);
            Rg.Plugins.Popup.Popup.Init(this);
            // Tab and toolbar layouts must be assigned before base.OnCreate, which inflates them.
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;
            base.OnCreate(savedInstanceState);


            CrossCurrentActivity.Current.Init(this, savedInstanceState);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            // Plugins are initialized before LoadApplication so App can use them while it is
            // constructed.
            Forms.Init(this, savedInstanceState);


            ProjectSettings.isRuStore = false;
            // Removing before adding keeps this instance subscribed at most once to each static
            // event.
            AppConfig.onChanged -= AppConfig_onChanged;
            AppConfig.onChanged += AppConfig_onChanged;

            CachedImageRenderer.Init(true);
            LoadApplication(new App());

            try
            {
                // A metrics start-up failure is only logged and does not stop the activity from
                // starting.
                YaMetrika.Initialize(this.Application, ProjectSettings.ANDROID_yandexMetricaAppId, Prefs.IsFirstStart(), true);
            }
            catch (Exception t)
            {
                Android.Util.Log.Error("yandex", t.ToString());
            }
            try
            {
                // The activity is passed as the listener, so OnInitializationCompleted runs when
                // the ads SDK is ready.
                MobileAds.Initialize(this, this);
                
            }
            catch (Exception e)
            {
                Android.Util.Log.Error("yandex", e.ToString());
            }
            
            ApiManager.ReportEvent -= OnReportEvent;
            ApiManager.ReportEvent += OnReportEvent;
            ApiManager.ReportError -= OnReportError;
            ApiManager.ReportError += OnReportError;
            ApiManager.ActivatedPostback -= OnActivated;
            ApiManager.ActivatedPostback += OnActivated;
            ApiManager.PreloaderEvent -= ShowPreloaderAds;
            ApiManager.PreloaderEvent += ShowPreloaderAds;
            ApiManager.InterstitialAdsEvent -= ShowInterstitialAds;
            ApiManager.InterstitialAdsEvent += ShowInterstitialAds;
            // Video ad handlers are static members of AndroidAdsProvider, not of this activity.
            ApiManager.VideoAdsEvent -= AndroidAdsProvider.ShowVideoAds;
            ApiManager.VideoAdsEvent += AndroidAdsProvider.ShowVideoAds;
            ApiManager.CanShowVideoAds -= AndroidAdsProvider.CanShowVideoAds;
            ApiManager.CanShowVideoAds += AndroidAdsProvider.CanShowVideoAds;
        }

        protected override void OnDestroy()
        {
            // Every subscription made in OnCreate is removed here so the static events stop
            // calling a destroyed activity.
            AppConfig.onChanged -= AppConfig_onChanged;
            ApiManager.ReportEvent -= OnReportEvent;
            ApiManager.ReportError -= OnReportError;
            ApiManager.ActivatedPostback -= OnActivated;
            ApiManager.PreloaderEvent -= ShowPreloaderAds;
            ApiManager.InterstitialAdsEvent -= ShowInterstitialAds;
            ApiManager.VideoAdsEvent -= AndroidAdsProvider.ShowVideoAds;
            ApiManager.CanShowVideoAds -= AndroidAdsProvider.CanShowVideoAds;
            base.OnDestroy();
        }

        /// <summary>
        /// Preloader and interstitial requests both go through AndroidAdsProvider.ShowAds and
        /// differ only in the argument passed.
        /// </summary>
        async Task ShowPreloaderAds()
        {
            await AndroidAdsProvider.ShowAds(7);
        }

        async Task ShowInterstitialAds()
        {
            await AndroidAdsProvider.ShowAds(10);
        }

        /// <summary>
        /// For example, "abcdefg" (7 characters) or "paid" is reported, while "abc" or null does
        /// nothing; any error from the metrics call is swallowed.
        /// </summary>
        void OnActivated(string s)
        {
            try
            {
                if (s != null)
                {
                    // Only values longer than 6 characters, or exactly "paid", set the user id.
                    if (s.Length > 6 || s == "paid")
                    {
                        YaMetrika.SetUserId(s);
                        YaMetrika.ReportEvent("activated");
                    }
                }
            }
            catch {  }
            
        }

        void OnReportEvent(string eventName)
        {
            try
            {
                YaMetrika.ReportEvent(eventName);
            }
            catch {  }
        }

        void OnReportError(string eventName, Exception exception)
        {
            try
            {
                // The .NET exception is wrapped as a Java Throwable because the metrics library
                // takes Java exceptions.
                YaMetrika.ReportError(eventName, Java.Lang.Throwable.FromException(exception));
            }
            catch {  }
        }

        /// <summary>
        /// Polls with Task.Yield until the data store reports it is loaded, so the store is never
        /// cleared while it is still being filled. Only on the first call with a non-empty disabled
        /// message does it empty all loaded content, reset the interval and rate prompt, show the
        /// message, then finish every activity in the task and kill the process after the alert is
        /// dismissed.
        /// </summary>
        async void AppConfig_onChanged(AppConfig cfg)
        {
            MockDataStore mock = DependencyService.Get<MockDataStore>();
            while (!mock.isLoaded)
            {
                await Task.Yield();
            }
            if (!m_appConfigLoaded && !string.IsNullOrEmpty(cfg.disabled))
            {
                mock.config.items.Clear();
                mock.config.categories.Clear();
                mock.configList.Clear();
                mock.config.pageRoot.childs.Clear();
                mock.config.pageRoot.pages.Clear();
                cfg.interval = -1;
                cfg.showRateUs = false;
                await UserDialogs.Instance.AlertAsync(cfg.disabled);
                ((Android.App.Activity)Forms.Context).FinishAffinity();
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            // Set even when disabled is empty, so a later config carrying a disabled message is
            // not acted on.
            m_appConfigLoaded = true;
        }

        /// <summary>
        /// Called by the ads SDK after MobileAds.Initialize completes.
        /// </summary>
        public void OnInitializationCompleted()
        {
            AndroidAdsProvider.Initialize();
        }


        /// <summary>
        /// When a volume-click listener exists and scrolling by volume buttons is enabled, volume
        /// down invokes it with true and volume up with false, and the key is consumed.
        /// </summary>
        public override bool OnKeyUp([Android.Runtime.GeneratedEnum] Keycode keyCode, KeyEvent? e)
        {
            if ((App.OnVolumeClick != null && App.OnVolumeClick.GetInvocationList().Length > 0) && Prefs.scrollByVolumeButtons)
            {
                switch (keyCode)
                {
                    case Keycode.VolumeDown:
                        App.OnVolumeClick?.Invoke(true);
                        return true;
                    case Keycode.VolumeUp:
                        App.OnVolumeClick?.Invoke(false);
                        return true;
                }
            }
            return base.OnKeyUp(keyCode, e);
        }

        public override bool OnKeyDown(Keycode keyCode, KeyEvent? e)
        {
            // The matching key-down events are consumed as well, so the system does not act on the
            // press before OnKeyUp handles it.
            if ((App.OnVolumeClick != null && App.OnVolumeClick.GetInvocationList().Length > 0) && Prefs.scrollByVolumeButtons)
            {
                switch (keyCode)
                {
                    case Keycode.VolumeDown:
                        return true;
                    case Keycode.VolumeUp:
                        return true;
                }
            }
            return base.OnKeyDown(keyCode, e);
        }
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // Forwarded to Essentials so its pending permission requests complete.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        /// <summary>
        /// On a flyout root with only one page in the detail stack and the flyout closed, back
        /// opens the flyout and returns false; with two or more pages, or the flyout already open,
        /// it returns true so normal back handling proceeds.
        /// </summary>
        public bool CanBack()
        {
            if (Xamarin.Forms.Application.Current.MainPage is Xamarin.Forms.FlyoutPage page)
            {
                if (!(page.Detail.Navigation.NavigationStack.Count > 1 || page.IsPresented))
                {
                    page.IsPresented = true;
                    return false;
                }
                return true;
            }
            return true;
        }


        [System.Obsolete]
        public override void OnBackPressed()
        {
            // Open popups get the back press first; the activity handles it only when no popup
            // consumed it.
            if (!Popup.SendBackPressed(null))
            {
                if (CanBack())
                {
                    try
                    {
                        base.OnBackPressed(); 
                    }
                    catch {  }
                    
                }
            }
        }

        /// <summary>
        /// Runs its action, then finishes the action mode so the selection toolbar closes, and
        /// reports the click as handled.
        /// </summary>
        private class ContextMenuClickHandler : Java.Lang.Object, Android.Views.IMenuItemOnMenuItemClickListener
        {
            private readonly System.Action m_action;
            private readonly ActionMode m_mode;
            public ContextMenuClickHandler(ActionMode mode, System.Action action)
            {
                m_action = action;
                m_mode = mode;
            }
            public bool OnMenuItemClick(IMenuItem item)
            {
                m_action?.Invoke();
                m_mode?.Finish();
                return true;
            }
        }

        /// <summary>
        /// While the web page control has focus, the default selection menu is replaced with a copy
        /// item and, if the clipboard holds text, a paste item.
        /// </summary>
        public override void OnActionModeStarted(ActionMode mode)
        {
            if (WebPage.IsControlFocused())
            {
                var menu = mode.Menu;
                menu.Clear();
                menu.Add("Копировать").SetOnMenuItemClickListener(new ContextMenuClickHandler(mode, new System.Action(() =>
                {
                    WebPage.CopySelected();
                })));
                
                if (Xamarin.Essentials.Clipboard.HasText)
                {
                    menu.Add("Вставить").SetOnMenuItemClickListener(new ContextMenuClickHandler(mode, new System.Action(async () =>
                    {
                        // The clipboard is checked again at click time because it may have changed
                        // since the menu was built; the text is sent as one key event carrying the
                        // whole string.
                        if (Xamarin.Essentials.Clipboard.HasText)
                        {
                            string text = await Xamarin.Essentials.Clipboard.GetTextAsync();
                            DispatchKeyEvent(new KeyEvent(0, text, 0, KeyEventFlags.EditorAction));
                        }
                    })));
                }
                
            }

            // Called for every action mode, so when the web page control is not focused the
            // default menu is kept.
            base.OnActionModeStarted(mode);
        }
    }
}
