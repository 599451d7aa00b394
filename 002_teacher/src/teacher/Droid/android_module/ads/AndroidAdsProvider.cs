/*
 * Shows full-screen ads in the free version. ShowVideoAds runs a rewarded video and returns
 * whether the user earned the reward, while ShowAds shows an interstitial that is limited by a
 * time interval. Both push a loading page onto the modal stack and wait up to three seconds for
 * Initialize to set the shared ready flag. They then start a load and poll flags that listener
 * callbacks set on the main thread, until the ad loads, fails or times out. Each listener's
 * canShow is cleared when waiting ends, so an ad that loads late is not shown. When no ad can be
 * shown, the purchase page is pushed and the caller waits until the user closes it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Util;
using Com.Yandex.Mobile.Ads.Common;
using Com.Yandex.Mobile.Ads.Interstitial;
using Xamarin.Essentials;
using teacher.module;
using teacher.module.Services;
using teacher.module.Views;
using Xamarin.Forms;
using ApiManager = teacher.module.Services.ApiManager;

namespace teacher.Droid.android_module.ads
{
    public static class AndroidAdsProvider
    {
        /// <summary>
        /// m_adsInitialized is set only by Initialize. The two timestamps start at
        /// DateTime.MinValue, so before any ad has been shown the elapsed interval is huge and
        /// never blocks a show.
        /// </summary>
        static bool m_adsInitialized;
        static DateTime m_lastAdsShown;
        static DateTime m_lastVideoAdsShown;

        /// <summary>
        /// Worked example: vidint is 5 and the last video was 3 minutes ago, so 3 &gt;= 5 fails and
        /// the result is false. A zero or negative vidint always allows a show, as does a
        /// non-positive interval, which happens when the clock has moved backwards.
        /// </summary>
        public static bool CanShowVideoAds()
        {
            double interval = (DateTime.Now - m_lastVideoAdsShown).TotalMinutes;
            return interval <= 0 || AppConfig.current.vidint <= 0 || (AppConfig.current.vidint > 0 && interval >= AppConfig.current.vidint);
        }
        public static async Task<bool> ShowVideoAds()
        {
            // The full version counts as already rewarded, so the caller unlocks its content
            // without an ad.
            if (Prefs.IsFullVersion())
                return true;
            // The alert is repeated until the device reports Internet access; the method does not
            // continue offline.
            while (Xamarin.Essentials.Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await Acr.UserDialogs.UserDialogs.Instance.AlertAsync(
                    "Бесплатная версия приложения требует постоянного подключения к Интернет. Пожалуйста, проверьте подключение к сети.");
            }

            int result = 0;
            try
            {
                await Application.Current.MainPage.Navigation.PushModalAsync(new AdsLoadingPage());
            }
            catch
            {
                result = 1;
            }

            if (result != 0)
            {
                await ShowBuyFullVersion(7);
                return true;
            }
            
            // At most three one-second waits, each skipped once Initialize has run, so the wait is
            // 0 to 3 seconds.
            for (int i = 0; i < 3; i++)
            {
                if(!m_adsInitialized)
                    await Task.Delay(1000);
            }

            if (!m_adsInitialized)
            {
                await ShowBuyFullVersion(5);
                return true;
            }

            // This stays null when no unit id is configured, and LoadAd receives the null.
            Com.Yandex.Mobile.Ads.Common.AdRequestConfiguration adRequestConfig = null;
            if(!string.IsNullOrEmpty(ProjectSettings.ANDROID_yandexAdsVideoId))
                adRequestConfig = new Com.Yandex.Mobile.Ads.Common.AdRequestConfiguration.Builder(ProjectSettings.ANDROID_yandexAdsVideoId).Build();
            var listener = new AndroidRewardedAdEventListener();
            var adLoader = new Com.Yandex.Mobile.Ads.Rewarded.RewardedAdLoader(MainActivity.Instance);
            adLoader.SetAdLoadListener(new AndroidRewardedAdLoadListener(listener));
            bool finished = false;
            bool rewarded = false;
            bool loaded = false;
            // Once the wait has timed out, canShow is false, so a late load no longer counts as
            // loaded.
            listener.onLoaded += () =>
            {
                if (listener.canShow)
                    loaded = true;
            };
            // A failure reported after the wait has ended is ignored. Otherwise it ends the wait
            // and still grants the reward, so the user is not blocked by an ad that could not be
            // shown.
            listener.onFailedToLoad += () =>
            {
                if (!listener.canShow)
                    return;
                finished = true;
                rewarded = true;
            };
            // Dismissal is the normal end of a shown video. It clears canShow so later callbacks
            // change nothing.
            listener.onDismissed += () =>
            {
                try
                {
                    listener.canShow = false;
                    finished = true;
                }
                catch (Exception ex)
                {
                    Log.Error("ads", ex.ToString());
                }
            };
            listener.onRewarded += () =>
            {
                rewarded = true;
            };
            try
            {
                adLoader.LoadAd(adRequestConfig);
            }
            catch (Exception e)
            {
                ApiManager.ReportError.Invoke("ADS_ERROR", e);
                if(Application.Current.MainPage.Navigation.ModalStack.Count > 0)
                    await Application.Current.MainPage.Navigation.PopModalAsync();
                await ShowBuyFullVersion(7);
                return true;
            }

            // Polls every 100 ms; 10000 ms means at most 100 polls before giving up. A failed load
            // ends the wait at once.
            int waited = 0;
            while (true)
            {
                if (loaded || finished)
                    break;
                if (waited >= 10000)
                {
                    finished = true;
                    listener.canShow = false;
                    break;
                }
                await Task.Delay(100);
                waited += 100;
            }

            // After a successful load this waits, with no time limit, until the video is dismissed
            // or fails to show; the show failure arrives through onFailedToLoad.
            while (!finished)
                await Task.Delay(100);
            // Cleared again here so that a load that completes after this point does not show an
            // ad.
            listener.canShow = false;
            try
            {
                if (Application.Current.MainPage.Navigation.ModalStack.Count > 0)
                    await Application.Current.MainPage.Navigation.PopModalAsync();
            }
            catch
            {
            }

            // When no video appeared, the purchase page takes its place and the reward is still
            // granted.
            if (!loaded)
            {
                await ShowBuyFullVersion(5);
                rewarded = true;
            }

            // Only a granted reward resets the video interval that CanShowVideoAds checks.
            if (rewarded)
                m_lastVideoAdsShown = DateTime.Now;
            return rewarded;
        }

        /// <summary>
        /// The page is pushed only if it is not already on the modal stack. The method then polls
        /// once a second and returns only after the user has removed every BuyFullPage. timer is
        /// passed to the page unchanged.
        /// </summary>
        static async Task ShowBuyFullVersion(int timer)
        {
            if(Application.Current.MainPage.Navigation.ModalStack.ToList().Exists(x => x is BuyFullPage) == false)
                await Application.Current.MainPage.Navigation.PushModalAsync(new BuyFullPage(timer));
            while (Application.Current.MainPage.Navigation.ModalStack.ToList().Exists(x => x is BuyFullPage))
            {
                await Task.Delay(1000);
            }
        }

        /// <summary>
        /// Counts interstitial attempts that passed the initialization check. It is static, so it
        /// starts again at zero in each process.
        /// </summary>
        static int adsCounter;

        /// <summary>
        /// waitTimer is used both by the loading page and as the load timeout in seconds.
        /// </summary>
        public static async Task ShowAds(int waitTimer = 10)
        {
            if (Prefs.IsFullVersion())
                return;
            while (Xamarin.Essentials.Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await Acr.UserDialogs.UserDialogs.Instance.AlertAsync(
                    "Бесплатная версия приложения требует постоянного подключения к Интернет. Пожалуйста, проверьте подключение к сети.");
            }
            
            DateTime now = DateTime.Now;
            double interval = (now - m_lastAdsShown).TotalMinutes;
            // Worked example: adsInterval is 5 and the last ad was 2 minutes ago, so the method
            // returns without showing anything. A non-positive interval, caused by the clock
            // moving backwards, does not block the ad.
            if (Prefs.adsInterval > 0 && interval > 0 && interval < Prefs.adsInterval)
                return;
            
            // The timestamp and the persisted count are updated before the ad loads, so a failed
            // attempt still starts a new interval.
            m_lastAdsShown = now;
            Prefs.adsShowCount++;

            try
            {
                // A failure to push the page is only logged; unlike the video path, the ad load
                // still goes ahead.
                await Application.Current.MainPage.Navigation.PushModalAsync(new AdsLoadingPage(waitTimer));
            }
            catch (Exception e)
            {
                Log.Error("ads", e.ToString());
            }

            
            for (int i = 0; i < 3; i++)
            {
                if (!m_adsInitialized)
                    await Task.Delay(1000);
            }

            if (!m_adsInitialized)
            {
                Log.Error("ads", "Ads - not initialized, showing buy full vers window");
                await ShowBuyFullVersion(5);
                return;
            }

            adsCounter++;
            bool finished = false;
            bool loaded = false;

            AndroidInterstitialAdEventListener listener = null;
            try
            {
                AdRequestConfiguration adRequestConfig = null;
                if(!string.IsNullOrEmpty(ProjectSettings.ANDROID_yandexAdsInterstitialId))
                    adRequestConfig = new Com.Yandex.Mobile.Ads.Common.AdRequestConfiguration.Builder(ProjectSettings.ANDROID_yandexAdsInterstitialId).Build();
                
                listener = new AndroidInterstitialAdEventListener();
                var adLoader = new InterstitialAdLoader(MainActivity.Instance);
                adLoader.SetAdLoadListener(new AndroidInterstitialAdLoadListener(listener));
                listener.onLoaded += () =>
                {
                    Log.Info("ads","Ads - onLoaded");
                    if(listener.canShow)
                        loaded = true;
                };
                // Unlike the rewarded path, a load failure ends the wait whatever the value of
                // canShow.
                listener.onFailedToLoad += () =>
                {
                    Log.Error("ads", "Ads - onFailedToLoad");
                    finished = true;
                };
                // Waiting ends as soon as the interstitial is shown, not when it is closed, so the
                // loading page is popped while the ad is on screen.
                listener.onShown += () =>
                {
                    Log.Info("ads", "Ads - onShown");
                    finished = true;
                };
                listener.onFailedToShow += () =>
                {
                    Log.Error("ads", "Ads - onFailedToShow");
                    finished = true;
                };
                try
                {
                    adLoader.LoadAd(adRequestConfig);
                }
                catch (Exception e)
                {
                    Log.Error("ads", e.ToString());

                    loaded = false;
                    finished = true;
                }

                int waited = 0;
                while (true)
                {
                    // A failed load ends the wait at once.
                    if (loaded || finished)
                        break;
                    // With the default waitTimer of 10 the limit is 10000 ms, which is 100 polls
                    // of 100 ms.
                    if (waited >= waitTimer * 1000)
                    {
                        Log.Error("ads", "Ads - Force finish. Timeout!");
                        finished = true;
                        listener.canShow = false;
                        break;
                    }

                    await Task.Delay(100);
                    waited += 100;
                }

                while (!finished)
                    await Task.Delay(100);
                listener.canShow = false;
            }
            catch (Exception ex)
            {
                Log.Error("ads", ex.ToString());
                if(listener != null)
                    listener.canShow = false;
                loaded = false;
                finished = true;
            }
            try
            {
                if (Application.Current.MainPage.Navigation.ModalStack.Count > 0)
                    await Application.Current.MainPage.Navigation.PopModalAsync();
            }
            catch(Exception e)
            {
                Log.Error("ads", e.ToString());
            }

            // Worked example: a failed load shows the purchase page with 5. A successful load
            // shows it with 3 on the 3rd, 6th, 9th and later multiples of adsCounter.
            if (!loaded || adsCounter % 3 == 0)
                await ShowBuyFullVersion(!loaded ? 5 : 3);
        }

        /// <summary>
        /// On first start the interstitial interval begins now, so the first ad waits a full
        /// adsInterval. Setting the flag releases the up-to-three-second waits in both show
        /// methods.
        /// </summary>
        public static void Initialize()
        {
            if(Prefs.IsFirstStart())
                m_lastAdsShown = DateTime.Now;
            m_adsInitialized = true;
        }
    }

    /// <summary>
    /// Holds the callbacks that ShowAds assigns. Show callbacks are posted to the main thread,
    /// where those handlers set their flags.
    /// </summary>
    public class AndroidInterstitialAdEventListener : Java.Lang.Object, IInterstitialAdEventListener
    {
        public Action onShown;
        public Action onFailedToShow;
        public Action onLoaded;
        public Action onFailedToLoad;

        /// <summary>
        /// Cleared by ShowAds when its wait ends, so a load that finishes later is not shown.
        /// </summary>
        public bool canShow = true;

        public void OnAdClicked()
        {
        }

        public void OnAdDismissed()
        {
        }

        public void OnAdShown()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                onShown?.Invoke();
                ApiManager.ReportEvent?.Invoke("interstitial_ad_shown");
            });
        }

        public void OnAdFailedToShow(IAdError p0)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                onFailedToShow?.Invoke();
            });
        }

        public void OnAdImpression(IImpressionData p0)
        {
        }
    }

    public class AndroidInterstitialAdLoadListener : Java.Lang.Object, IInterstitialAdLoadListener
    {
        readonly AndroidInterstitialAdEventListener m_listener;

        public void OnAdFailedToLoad(AdRequestError p0)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                m_listener.onFailedToLoad?.Invoke();
            });
        }

        /// <summary>
        /// onLoaded runs first and only then is canShow checked, so a load that the timeout has
        /// already abandoned is neither counted nor shown. The event listener is attached before
        /// Show, so show callbacks reach the same handlers.
        /// </summary>
        public void OnAdLoaded(IInterstitialAd ad)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                m_listener.onLoaded?.Invoke();
                if (m_listener.canShow)
                {
                    ad.SetAdEventListener(m_listener);
                    ad.Show(MainActivity.Instance);
                }
            });
        }
        public AndroidInterstitialAdLoadListener(AndroidInterstitialAdEventListener listener)
        {
            m_listener = listener;
        }
    }
}
