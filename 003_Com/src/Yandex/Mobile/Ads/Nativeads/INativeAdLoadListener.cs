/*
 * Receives the outcome of a native ad load through two callbacks routed from Java via handlers on
 * INativeAdLoadListenerInvoker. OnAdFailedToLoad carries an AdRequestError and OnAdLoaded carries
 * an INativeAd.
 */
using System;
using Com.Yandex.Mobile.Ads.Common;
using Java.Lang;

namespace Com.Yandex.Mobile.Ads.Nativeads
{
    [global::Android.Runtime.Register("com/yandex/mobile/ads/nativeads/NativeAdLoadListener", "", "Com.Yandex.Mobile.Ads.Nativeads.INativeAdLoadListenerInvoker")]
    public partial interface INativeAdLoadListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {
        [global::Android.Runtime.Register("onAdFailedToLoad", "(Lcom/yandex/mobile/ads/common/AdRequestError;)V", "GetOnAdFailedToLoad_Lcom_yandex_mobile_ads_common_AdRequestError_Handler:Com.Yandex.Mobile.Ads.Nativeads.INativeAdLoadListenerInvoker, YandexMobileAds")]
        void OnAdFailedToLoad(AdRequestError? p0);

        /// <summary>
        /// The ad arrives as INativeAd?, so implementations should null-check it before calling
        /// BindNativeAd or reading its properties.
        /// </summary>
        [global::Android.Runtime.Register("onAdLoaded", "(Lcom/yandex/mobile/ads/nativeads/NativeAd;)V", "GetOnAdLoaded_Lcom_yandex_mobile_ads_nativeads_NativeAd_Handler:Com.Yandex.Mobile.Ads.Nativeads.INativeAdLoadListenerInvoker, YandexMobileAds")]
        void OnAdLoaded(INativeAd? p0);
    }
}
