/*
 * Wraps com/yandex/mobile/ads/nativeads/SliderAd, which holds a list of native ads. NativeAds
 * returns that list, and BindSliderAd attaches the slider to views through a NativeAdViewBinder.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Yandex.Mobile.Ads.Nativeads
{
    [Register("com/yandex/mobile/ads/nativeads/SliderAd", "", "Com.Yandex.Mobile.Ads.Nativeads.ISliderAdInvoker")]
    public partial interface ISliderAd : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {
        /// <summary>
        /// Both the list and its elements are nullable, as in
        /// INativeBulkAdLoadListener.OnAdsLoaded.
        /// </summary>
        IList<INativeAd?>? NativeAds
        {
            [global::Android.Runtime.Register("getNativeAds", "()Ljava/util/List;", "GetGetNativeAdsHandler:Com.Yandex.Mobile.Ads.Nativeads.ISliderAdInvoker, YandexMobileAds")]
            get;
        }

        [global::Android.Runtime.Register("bindSliderAd", "(Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder;)V", "GetBindSliderAd_Lcom_yandex_mobile_ads_nativeads_NativeAdViewBinder_Handler:Com.Yandex.Mobile.Ads.Nativeads.ISliderAdInvoker, YandexMobileAds")]
        void BindSliderAd(NativeAdViewBinder p0);
    }
}
