/*
 * A base page that other pages extend. It exposes the image and font sizes kept in Prefs as
 * bindable properties, relays its appearance events, and offers two dialog flows: a rate-us prompt
 * and a watch-an-ad gate. While visible it listens to the Prefs size events and pulls the current
 * sizes on each appearance. It drops those handlers on disappearing, so OnAppearing and
 * OnDisappearing must keep running in pairs. Setters write through to Prefs and raise change
 * notifications for the derived names as well.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using teacher.module.Services;
using teacher.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace teacher.module.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BaseContentPage : ContentPage
    {
        /// <summary>
        /// Raised after the base OnAppearing and OnDisappearing, so outside code can react to
        /// visibility without overriding these methods.
        /// </summary>
        public event Action onAppearing;
        public event Action onDisappearing;
        /// <summary>
        /// True on every platform other than iOS, not only on Android.
        /// </summary>
        public bool isAndroid => Device.RuntimePlatform != Device.iOS;
        public BaseContentPage()
        {
            InitializeComponent();
        }

        public int imageSize
        {
            get => Prefs.imageSize;
            set
            {
                Prefs.imageSize = value; OnPropertyChanged(nameof(imageSize));
            }
        }
        public int mainFontSize
        {
            get => Prefs.mainFontSize;
            set
            {
                // fontSize and textFontSize read this value, so their notifications are raised
                // here too; without them, bindings to those names would keep the old size.
                Prefs.mainFontSize = value; OnPropertyChanged(nameof(mainFontSize));
                OnPropertyChanged(nameof(fontSize)); OnPropertyChanged(nameof(textFontSize));
            }
        }
        public int secondaryFontSize
        {
            get => Prefs.secondaryFontSize;
            set
            {
                Prefs.secondaryFontSize = value; OnPropertyChanged(nameof(secondaryFontSize));
                // smallFontSize reads this value, so its binding is refreshed here.
                OnPropertyChanged(nameof(smallFontSize));
            }
        }
        // The names the layouts bind: the question and text size, and the small size.
        public int fontSize => mainFontSize;
        public int textFontSize => mainFontSize;
        public int smallFontSize => secondaryFontSize;
        public int literatureFontSize
        {
            get => Prefs.literatureFontSize;
            set
            {
                Prefs.literatureFontSize = value; OnPropertyChanged(nameof(literatureFontSize));
            }
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            onAppearing?.Invoke();
            // Each subscription is removed in OnDisappearing, so a hidden page does not receive
            // size updates and a page shown again is not subscribed twice.
            Prefs.onMainFontSizeChanged += onFontSizeChanged;
            Prefs.onSecondaryFontSizeChanged += onSecondaryFontSizeChanged;
            // Sizes changed while the page was hidden (say on the settings page) reach it now.
            onFontSizeChanged(mainFontSize); onSecondaryFontSizeChanged(secondaryFontSize);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            onDisappearing?.Invoke();
            Prefs.onMainFontSizeChanged -= onFontSizeChanged;
            Prefs.onSecondaryFontSizeChanged -= onSecondaryFontSizeChanged;
        }
        /// <summary>
        /// Returns false and does nothing when the value equals the stored one. Otherwise it stores
        /// the value, runs onChanged, then notifies, and swallows exceptions from either so a
        /// failing handler never undoes the assignment. For example, setting 14 over 14 returns
        /// false with no notification.
        /// </summary>
        protected bool SetProperty<T>(ref T backingStore, T value,
            [System.Runtime.CompilerServices.CallerMemberName] string propertyName = "",
            Action onChanged = null)
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;
            backingStore = value;

            try
            {
                onChanged?.Invoke();
            }
            catch {}

            try
            {
                OnPropertyChanged(propertyName);
            }
            catch {}

            return true;
        }

        void onSecondaryFontSizeChanged(int c)
        {
            secondaryFontSize = c;
        }

        void onFontSizeChanged(int c)
        {
            mainFontSize = c;
        }


        /// <summary>
        /// Returns true whenever the prompt was due and shown, whatever the answer, and false when
        /// nothing was shown.
        /// </summary>
        protected async Task<bool> CheckToShowRateUs()
        {
            if (Prefs.NeedToShowRateUs())
            {
                ApiManager.ReportEvent?.Invoke("open_rate_us");

                if (await MessagePage.Show("eea", AppConfig.current.rateUsQuestionOne,
                    AppConfig.current.rateUsButtonYes, AppConfig.current.rateUsButtonNo, closeDelay: -1, canClose: true))
                {
                    ApiManager.ReportEvent?.Invoke("accept_rate_us");
                    // Awaiting ContinueWith with an async lambda yields a Task<Task>. This await
                    // ends once the lambda reaches its first await, so the method can return true
                    // while the second question is still open.
                    await Task.Delay(200).ContinueWith(async o =>
                    {
                        if (await MessagePage.Show("rate_us_see", AppConfig.current.rateUsQuestionTwo,
                            AppConfig.current.rateUsOk, AppConfig.current.rateUsNo, closeDelay: -1, canClose: true))
                        {
                            Prefs.DisableRateUs();
                            MenuPage.OpenRateUs();
                            ApiManager.ReportEvent?.Invoke("rate_us_submit");
                        }
                    });
                }
                else
                {
                    // Declining the first question also stops any future prompts.
                    Prefs.DisableRateUs();
                    await MessagePage.Show("rate_us_no_we_can", AppConfig.current.rateUsQuestionOne, (string)null, false, 340);
                }

                return true;
            }

            return false;
        }
        /// <summary>
        /// Returns true when the caller may go on: full version, no ad handler, ads not available,
        /// or an ad played. Returns false when the ad failed, or when it was declined and the app
        /// is still not the full version. With returnOnFail the page is also left.
        /// </summary>
        protected async Task<bool> AskForAds(bool returnOnFail)
        {
            if (Prefs.IsFullVersion() || ApiManager.VideoAdsEvent==null)
                return true;

            if (ApiManager.CanShowVideoAds != null && !ApiManager.CanShowVideoAds())
            {
                return true;
            }

            var want = await DisplayAlert(AppConfig.current.message_ads_watch_title,
                AppConfig.current.message_ads_watch, AppConfig.current.message_ads_watch_accept,
                AppConfig.current.message_ads_watch_cancel);

            if (want)
            {
                if (! await ApiManager.VideoAdsEvent())
                {
                    await DisplayAlert(AppConfig.current.message_ads_loading, AppConfig.current.message_ads_loading, AppConfig.current.common_close);
                    if (returnOnFail)
                    {
                        // When this page is alone in its stack, popping is impossible, so the root
                        // menu switches to RecentDay and is opened instead.
                        if (Navigation.NavigationStack.Count <= 1)
                        {
                            await MenuPage.rootPage.NavigateFromMenu((int) MenuItemType.RecentDay);
                            MenuPage.rootPage.IsPresented = true;
                        }
                        else
                        {
                            await Navigation.PopAsync();
                        }
                    }

                    return false;
                }
            }
            else
            {
                // When the ad is declined, a second alert can open UserPage modally. A failed push
                // is ignored and the flow falls through to the wait below.
                var get = await DisplayAlert("גישה לאינטרנט", "האפליקציה זקוקה לחיבור לאינטרנט באמצעות Wi-Fi או גלישה רגילה", "הגדרות", "ביטול");
                if (get)
                {
                    try
                    {
                        await Navigation.PushModalAsync(new NavigationPage(new UserPage()));
                    }
                    catch { }
                }

                // Polls every 250 ms until every modal page is closed, including any opened before
                // this call. The full-version check runs only after that, so a change made while
                // the modal was open counts.
                while (Navigation.ModalStack.Count > 0)
                {
                    await Task.Delay(250);
                }
                if (!Prefs.IsFullVersion())
                {
                    if (returnOnFail)
                    {
                        if (Navigation.NavigationStack.Count <= 1)
                        {
                            await MenuPage.rootPage.NavigateFromMenu((int) MenuItemType.RecentDay);
                            MenuPage.rootPage.IsPresented = true;
                        }
                        else
                        {
                            await Navigation.PopAsync();
                        }
                    }

                    return false;
                }
            }

            return true;
        }
    }
}
