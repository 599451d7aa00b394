/*
 * Bulk counterpart of INativeAdLoadListener, registered against its own Java type and invoker. A
 * failure reports one AdRequestError, and a success delivers several INativeAd objects together.
 */
using Android.Runtime;
using Com.Yandex.Mobile.Ads.Common;
using System.Collections.Generic;

namespace Com.Yandex.Mobile.Ads.Nativeads
{
    [Register("com/yandex/mobile/ads/nativeads/NativeBulkAdLoadListener", "", "Com.Yandex.Mobile.Ads.Nativeads.INativeBulkAdLoadListenerInvoker")]
    public partial interface INativeBulkAdLoadListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {
        [global::Android.Runtime.Register("onAdsFailedToLoad", "(Lcom/yandex/mobile/ads/common/AdRequestError;)V", "GetOnAdsFailedToLoad_Lcom_yandex_mobile_ads_common_AdRequestError_Handler:Com.Yandex.Mobile.Ads.Nativeads.INativeBulkAdLoadListenerInvoker, YandexMobileAds")]
        void OnAdsFailedToLoad(AdRequestError? p0);

        /// <summary>
        /// The Java java.util.List is surfaced as IList&lt;INativeAd?&gt;?, so the list itself,
        /// each element, or both may be null. The list may also be empty.
        /// </summary>
        [global::Android.Runtime.Register("onAdsLoaded", "(Ljava/util/List;)V", "GetOnAdsLoaded_Ljava_util_List_Handler:Com.Yandex.Mobile.Ads.Nativeads.INativeBulkAdLoadListenerInvoker, YandexMobileAds")]
        void OnAdsLoaded(IList<INativeAd?>? p0);
    }
}
