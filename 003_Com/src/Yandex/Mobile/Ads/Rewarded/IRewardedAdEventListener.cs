/*
 * Declares the C# side of a Java listener for rewarded ad events, so managed code can implement it
 * and receive its six callbacks. Each member's Register attribute binds it to a Java method name
 * and JNI signature, and names a handler on the invoker type that routes Java calls to the managed
 * implementation.
 */
using Android.Runtime;

namespace Com.Yandex.Mobile.Ads.Rewarded
{
    /// <summary>
    /// Implementations must also be Java objects through IJavaObject, because the Java runtime
    /// holds and calls them through this registered interface name.
    /// </summary>
    [global::Android.Runtime.Register ("com/yandex/mobile/ads/rewarded/RewardedAdEventListener", "", "Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerInvoker")]
    public interface IRewardedAdEventListener : IJavaObject
    {
        [Register ("onAdClicked", "()V", "GetOnAdClickedHandler:Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerInvoker, YandexMobileAds")]
        void OnAdClicked();
        
        [Register ("onAdDismissed", "()V", "GetOnAdDismissedHandler:Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerInvoker, YandexMobileAds")]
        void OnAdDismissed();
        
        /// <summary>
        /// The signature takes one AdError and returns void; the error reaches C# wrapped as
        /// IAdError.
        /// </summary>
        [Register ("onAdFailedToShow", "(Lcom/yandex/mobile/ads/common/AdError;)V", "GetOnAdFailedToShow_Lcom_yandex_mobile_ads_common_AdError_Handler:Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerInvoker, YandexMobileAds")]
        void OnAdFailedToShow (global::Com.Yandex.Mobile.Ads.Common.IAdError p0);
        
        [Register ("onAdImpression", "(Lcom/yandex/mobile/ads/common/ImpressionData;)V", "GetOnAdImpression_Lcom_yandex_mobile_ads_common_ImpressionData_Handler:Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerInvoker, YandexMobileAds")]
        void OnAdImpression (global::Com.Yandex.Mobile.Ads.Common.IImpressionData p0);
        
        [Register ("onAdShown", "()V", "GetOnAdShownHandler:Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerInvoker, YandexMobileAds")]
        void OnAdShown();

        /// <summary>
        /// The Java Reward argument reaches C# wrapped as IReward, matching the signature string
        /// above.
        /// </summary>
        [Register ("onRewarded", "(Lcom/yandex/mobile/ads/rewarded/Reward;)V", "GetOnRewarded_Lcom_yandex_mobile_ads_rewarded_Reward_Handler:Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerInvoker, YandexMobileAds")]
        void OnRewarded(global::Com.Yandex.Mobile.Ads.Rewarded.IReward p0);
    }

}
