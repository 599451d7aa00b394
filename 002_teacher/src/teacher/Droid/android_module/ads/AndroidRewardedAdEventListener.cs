/*
 * Event and load listeners for rewarded video ads, which pass each SDK callback to the Action
 * fields that ShowVideoAds assigns. Most callbacks are posted to the main thread, where those
 * handlers set their flags. Once the ad has loaded, the load listener shows it only if canShow is
 * still set.
 */
using System;
using Com.Yandex.Mobile.Ads.Rewarded;
using teacher.module;

namespace teacher.Droid.android_module.ads
{
    public class AndroidRewardedAdEventListener : Java.Lang.Object, IRewardedAdEventListener
    {
        public Action onClicked;
        public Action onRewarded;
        public Action onDismissed;
        public Action onLoaded;
        public Action onFailedToLoad;

        /// <summary>
        /// ShowVideoAds clears this after a timeout or a dismissal. Both its loaded and failed
        /// handlers, and the show step in the load listener, check it.
        /// </summary>
        public bool canShow = true;

        public void OnAdClicked()
        {
            Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
            {
                onClicked?.Invoke();
            });
        }

        public void OnAdDismissed()
        {
            Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
            {
                onDismissed?.Invoke();
            });
        }
        public void OnRewarded(IReward p0)
        {
            Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
            {
                onRewarded?.Invoke();
            });
        }
        /// <summary>
        /// Reports the event on the calling thread, without posting to the main thread.
        /// </summary>
        public void OnAdShown()
        {
            module.Services.ApiManager.ReportEvent?.Invoke("video_ad_shown");
        }
        /// <summary>
        /// A video that can't be shown ends the wait as a failed load does.
        /// </summary>
        public void OnAdFailedToShow(Com.Yandex.Mobile.Ads.Common.IAdError p0)
        {
            Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
            {
                onFailedToLoad?.Invoke();
            });
        }
        public void OnAdImpression(Com.Yandex.Mobile.Ads.Common.IImpressionData p0)
        {
        }
    }

    public class AndroidRewardedAdLoadListener : Java.Lang.Object, IRewardedAdLoadListener
    {
        readonly AndroidRewardedAdEventListener m_listener;

        public void OnAdFailedToLoad(Com.Yandex.Mobile.Ads.Common.AdRequestError p0)
        {
            Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
            {
                m_listener.onFailedToLoad?.Invoke();
            });
        }

        /// <summary>
        /// onLoaded runs before canShow is checked, so a load the wait has given up on is neither
        /// counted nor shown. The event listener is attached before Show so that reward and
        /// dismissal callbacks reach ShowVideoAds.
        /// </summary>
        public void OnAdLoaded(IRewardedAd ad)
        {
            Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
            {
                m_listener.onLoaded?.Invoke();
                if (m_listener.canShow)
                {
                    ad.SetAdEventListener(m_listener);
                    ad.Show(MainActivity.Instance);
                }
            });
        }
        public AndroidRewardedAdLoadListener(AndroidRewardedAdEventListener listener)
        {
            m_listener = listener;
        }
    }
}
