/*
 * Relays interstitial ad events from the Yandex Mobile Ads SDK to optional callbacks. Each load,
 * load-failure and shown callback is posted to the main thread through Xamarin.Essentials. When a
 * load completes and canShow is true, Show is also queued on the main thread, after the onLoaded
 * callback. Click, dismiss, impression and app-leave events are ignored.
 */
using System;
using Android.Runtime;
using Android.Util;
using Com.Yandex.Mobile.Ads.Common;
using Com.Yandex.Mobile.Ads.Interstitial;
using Com.Yandex.Mobile.Ads.Rewarded;
using Xamarin.Essentials;

namespace teacher.Droid.android_module.ads
{
    public class InterstitialListener : Java.Lang.Object, IInterstitialAdEventListener
    {
        /// <summary>
        /// Read only when the load completes, so it must be set false before then to load without
        /// showing.
        /// </summary>
        public bool canShow = true;

        public Action onShown;
        public Action onLoaded;
        public Action onFailedToLoad;

        InterstitialAd m_ad;

        public InterstitialListener(InterstitialAd ad)
        {
            m_ad = ad;
        }

        public void OnAdClicked()
        {
        }
        public void OnAdDismissed()
        {
        }
        public void OnAdFailedToLoad(AdRequestError p0)
        {

            // The request error is dropped; the callback gets no details.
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

        public void OnAdShown()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                onShown?.Invoke();
            });
        }

        public void OnImpression(IImpressionData p0)
        {

        }

        public void OnLeftApplication()
        {
        }
        public void OnReturnedToApplication()
        {

        }

    }
}
