/*
 * Receives the result of loading a slider ad, reached from Java through handlers on
 * ISliderAdLoadListenerInvoker. OnSliderAdFailedToLoad carries an AdRequestError and
 * OnSliderAdLoaded carries an ISliderAd.
 */
using System;
using Android.Runtime;
using Com.Yandex.Mobile.Ads.Common;


namespace Com.Yandex.Mobile.Ads.Nativeads
{
    [Register("com/yandex/mobile/ads/nativeads/SliderAdLoadListener", "", "Com.Yandex.Mobile.Ads.Nativeads.ISliderAdLoadListenerInvoker")]
    public partial interface ISliderAdLoadListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {
        [global::Android.Runtime.Register("onSliderAdFailedToLoad", "(Lcom/yandex/mobile/ads/common/AdRequestError;)V", "GetOnSliderAdFailedToLoad_Lcom_yandex_mobile_ads_common_AdRequestError_Handler:Com.Yandex.Mobile.Ads.Nativeads.ISliderAdLoadListenerInvoker, YandexMobileAds")]
        void OnSliderAdFailedToLoad(AdRequestError? p0);

        /// <summary>
        /// The slider arrives nullable, so check it before reading NativeAds or calling
        /// BindSliderAd.
        /// </summary>
        [global::Android.Runtime.Register("onSliderAdLoaded", "(Lcom/yandex/mobile/ads/nativeads/SliderAd;)V", "GetOnSliderAdLoaded_Lcom_yandex_mobile_ads_nativeads_SliderAd_Handler:Com.Yandex.Mobile.Ads.Nativeads.ISliderAdLoadListenerInvoker, YandexMobileAds")]
        void OnSliderAdLoaded(ISliderAd? p0);
    }
}
