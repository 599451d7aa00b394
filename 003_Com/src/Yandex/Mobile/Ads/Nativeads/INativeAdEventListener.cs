/*
 * Declares the callback contract for com/yandex/mobile/ads/nativeads/NativeAdEventListener, which
 * is handed to INativeAd.SetNativeAdEventListener. When managed code implements it, Java reaches
 * each method through the handler named in its Register attribute. When a Java object implements
 * it, INativeAdEventListenerInvoker wraps that Java instance.
 */
using System;
using Com.Yandex.Mobile.Ads.Common;
using Java.Lang;

namespace Com.Yandex.Mobile.Ads.Nativeads
{
    [global::Android.Runtime.Register("com/yandex/mobile/ads/nativeads/NativeAdEventListener", "", "Com.Yandex.Mobile.Ads.Nativeads.INativeAdEventListenerInvoker")]
    public partial interface INativeAdEventListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {
        [global::Android.Runtime.Register("onAdClicked", "()V", "GetOnAdClickedHandler:Com.Yandex.Mobile.Ads.Nativeads.INativeAdEventListenerInvoker, YandexMobileAds")]
        void OnAdClicked();

        /// <summary>
        /// This is the only callback here that carries data, and its ImpressionData argument is
        /// declared nullable, so implementations must handle null.
        /// </summary>
        [global::Android.Runtime.Register("onImpression", "(Lcom/yandex/mobile/ads/common/ImpressionData;)V", "GetOnImpression_Lcom_yandex_mobile_ads_common_ImpressionData_Handler:Com.Yandex.Mobile.Ads.Nativeads.INativeAdEventListenerInvoker, YandexMobileAds")]
        void OnImpression(IImpressionData? p0);

        [global::Android.Runtime.Register("onLeftApplication", "()V", "GetOnLeftApplicationHandler:Com.Yandex.Mobile.Ads.Nativeads.INativeAdEventListenerInvoker, YandexMobileAds")]
        void OnLeftApplication();

        [global::Android.Runtime.Register("onReturnedToApplication", "()V", "GetOnReturnedToApplicationHandler:Com.Yandex.Mobile.Ads.Nativeads.INativeAdEventListenerInvoker, YandexMobileAds")]
        void OnReturnedToApplication();
    }
}
