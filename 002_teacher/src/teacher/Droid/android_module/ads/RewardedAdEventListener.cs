/*
 * Relays rewarded ad events from the Yandex Mobile Ads SDK to optional callbacks. Each click,
 * reward, dismiss, load and load-failure callback is posted to the main thread. When a load
 * completes and canShow is true, the ad is shown automatically through a second main-thread post
 * queued after onLoaded. Shown, impression and app-leave events do nothing, so callers learn of
 * display only indirectly through click, reward or dismiss.
 */
using System;
using Android.Util;
using Com.Yandex.Mobile.Ads.Common;
using Com.Yandex.Mobile.Ads.Rewarded;
using Xamarin.Essentials;

namespace teacher.Droid.android_module.ads
{
    public class RewardedAdEventListener : Java.Lang.Object, IRewardedAdEventListener
    {
        /// <summary>
        /// Only checked inside OnAdLoaded, so a change after the load finishes does not affect that
        /// ad.
        /// </summary>
        public bool canShow = true;

        public Action onClicked;
        public Action onRewarded;
        public Action onDismissed;
        public Action onLoaded;
        public Action onFailedToLoad;

        /// <summary>
        /// The same ad the listener is attached to, kept so the load handler can show it.
        /// </summary>
        RewardedAd m_ad;

        public RewardedAdEventListener(RewardedAd ad)
        {
            m_ad = ad;
        }

        public void OnAdClicked()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                onClicked?.Invoke();
            });
        }

        public void OnAdDismissed()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                onDismissed?.Invoke();
            });
        }

        public void OnAdFailedToLoad(AdRequestError p0)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                onFailedToLoad?.Invoke();
            });
        }

        public void OnAdLoaded()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                onLoaded?.Invoke();
            });

            if (canShow)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    m_ad.Show();
                });
            }
        }

        public void OnLeftApplication()
        {

        }

        public void OnReturnedToApplication()
        {

        }

        /// <summary>
        /// Reward type and amount in p0 are not forwarded; onRewarded only signals that a reward
        /// was earned.
        /// </summary>
        public void OnRewarded(IReward p0)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                onRewarded?.Invoke();
            });
        }

        public void OnAdShown()
        {
        }

        public void OnImpression(IImpressionData p0)
        {
        }
    }
}
