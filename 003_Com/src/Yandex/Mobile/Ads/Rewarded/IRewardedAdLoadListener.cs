/*
 * Receives the result of a rewarded ad load through OnAdFailedToLoad with an AdRequestError or
 * OnAdLoaded with an IRewardedAd. It matches INativeAdLoadListener in shape but is registered
 * against its own Java type and invoker.
 */
using System;
using Android.Runtime;
using Com.Yandex.Mobile.Ads.Common;
using Java.Lang;


namespace Com.Yandex.Mobile.Ads.Rewarded
{
    [Register("com/yandex/mobile/ads/rewarded/RewardedAdLoadListener", "", "Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdLoadListenerInvoker")]
    public partial interface IRewardedAdLoadListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {
        [global::Android.Runtime.Register("onAdFailedToLoad", "(Lcom/yandex/mobile/ads/common/AdRequestError;)V", "GetOnAdFailedToLoad_Lcom_yandex_mobile_ads_common_AdRequestError_Handler:Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdLoadListenerInvoker, YandexMobileAds")]
        void OnAdFailedToLoad(AdRequestError? p0);

        /// <summary>
        /// The ad is nullable, so check it before calling Show or SetAdEventListener on it.
        /// </summary>
        [global::Android.Runtime.Register("onAdLoaded", "(Lcom/yandex/mobile/ads/rewarded/RewardedAd;)V", "GetOnAdLoaded_Lcom_yandex_mobile_ads_rewarded_RewardedAd_Handler:Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdLoadListenerInvoker, YandexMobileAds")]
        void OnAdLoaded(IRewardedAd? p0);
    }
}
