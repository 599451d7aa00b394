/*
 * Wraps com/yandex/mobile/ads/rewarded/RewardedAd, which IRewardedAdLoadListener.OnAdLoaded
 * delivers. Info exposes a nullable AdInfo, SetAdEventListener installs a callback object, and
 * Show takes an Android Activity.
 */
using System;
using Android.Runtime;
using Android.OS;

namespace Com.Yandex.Mobile.Ads.Rewarded
{
    [global::Android.Runtime.Register ("com/yandex/mobile/ads/rewarded/RewardedAd", "", "Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdInvoker")]
    public partial interface IRewardedAd : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {

        global::Com.Yandex.Mobile.Ads.Common.AdInfo? Info {
            [global::Android.Runtime.Register ("getInfo", "()Lcom/yandex/mobile/ads/common/AdInfo;", "GetGetInfoHandler:Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdInvoker, YandexMobileAds")] get;
        }

        /// <summary>
        /// The parameter is nullable here, unlike INativeAd.SetNativeAdEventListener, whose
        /// listener parameter is non-nullable.
        /// </summary>
        [global::Android.Runtime.Register ("setAdEventListener", "(Lcom/yandex/mobile/ads/rewarded/RewardedAdEventListener;)V", "GetSetAdEventListener_Lcom_yandex_mobile_ads_rewarded_RewardedAdEventListener_Handler:Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdInvoker, YandexMobileAds")]
        void SetAdEventListener (global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListener? p0);

        /// <summary>
        /// The Activity is declared nullable on this side and reaches Java as android.app.Activity,
        /// per the signature.
        /// </summary>
        [global::Android.Runtime.Register ("show", "(Landroid/app/Activity;)V", "GetShow_Landroid_app_Activity_Handler:Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdInvoker, YandexMobileAds")]
        void Show (global::Android.App.Activity? p0);
    }
}
