/*
 * Declares the managed view of the Java type com/yandex/mobile/ads/nativeads/NativeAd. Each getter
 * and method is tied by its Register attribute to three things: a Java method name, a JNI
 * signature, and a handler-getter name on INativeAdInvoker in the YandexMobileAds assembly, which
 * the Android runtime uses to route calls. Callers bind views through a NativeAdViewBinder and
 * attach listener objects here, then receive callbacks through the listener interfaces declared
 * alongside.
 */
using System;

namespace Com.Yandex.Mobile.Ads.Nativeads
{
    [global::Android.Runtime.Register("com/yandex/mobile/ads/nativeads/NativeAd", "", "Com.Yandex.Mobile.Ads.Nativeads.INativeAdInvoker")]
    public partial interface INativeAd : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {
        /// <summary>
        /// AdAssets and AdType are declared non-nullable, while Info below is string?, so only Info
        /// needs a null check.
        /// </summary>
        NativeAdAssets AdAssets
        {
            [global::Android.Runtime.Register("getAdAssets", "()Lcom/yandex/mobile/ads/nativeads/NativeAdAssets;", "GetGetAdAssetsHandler:Com.Yandex.Mobile.Ads.Nativeads.INativeAdInvoker, YandexMobileAds")]
            get;
        }

        NativeAdType AdType
        {
            [global::Android.Runtime.Register("getAdType", "()Lcom/yandex/mobile/ads/nativeads/NativeAdType;", "GetGetAdTypeHandler:Com.Yandex.Mobile.Ads.Nativeads.INativeAdInvoker, YandexMobileAds")]
            get;
        }

        string? Info
        {
            [global::Android.Runtime.Register("getInfo", "()Ljava/lang/String;", "GetGetInfoHandler:Com.Yandex.Mobile.Ads.Nativeads.INativeAdInvoker, YandexMobileAds")]
            get;
        }

        [global::Android.Runtime.Register("addImageLoadingListener", "(Lcom/yandex/mobile/ads/nativeads/NativeAdImageLoadingListener;)V", "GetAddImageLoadingListener_Lcom_yandex_mobile_ads_nativeads_NativeAdImageLoadingListener_Handler:Com.Yandex.Mobile.Ads.Nativeads.INativeAdInvoker, YandexMobileAds")]
        void AddImageLoadingListener(INativeAdImageLoadingListener p0);

        /// <summary>
        /// Takes a NativeAdViewBinder, the same binder type ISliderAd.BindSliderAd takes, and
        /// returns nothing ("V" in the signature).
        /// </summary>
        [global::Android.Runtime.Register("bindNativeAd", "(Lcom/yandex/mobile/ads/nativeads/NativeAdViewBinder;)V", "GetBindNativeAd_Lcom_yandex_mobile_ads_nativeads_NativeAdViewBinder_Handler:Com.Yandex.Mobile.Ads.Nativeads.INativeAdInvoker, YandexMobileAds")]
        void BindNativeAd(NativeAdViewBinder p0);

        /// <summary>
        /// The signature "()V" means no arguments and no result, so the only completion signal
        /// shown is OnFinishLoadingImages on a listener added through AddImageLoadingListener.
        /// </summary>
        [global::Android.Runtime.Register("loadImages", "()V", "GetLoadImagesHandler:Com.Yandex.Mobile.Ads.Nativeads.INativeAdInvoker, YandexMobileAds")]
        void LoadImages();

        [global::Android.Runtime.Register("removeImageLoadingListener", "(Lcom/yandex/mobile/ads/nativeads/NativeAdImageLoadingListener;)V", "GetRemoveImageLoadingListener_Lcom_yandex_mobile_ads_nativeads_NativeAdImageLoadingListener_Handler:Com.Yandex.Mobile.Ads.Nativeads.INativeAdInvoker, YandexMobileAds")]
        void RemoveImageLoadingListener(INativeAdImageLoadingListener p0);

        [global::Android.Runtime.Register("setNativeAdEventListener", "(Lcom/yandex/mobile/ads/nativeads/NativeAdEventListener;)V", "GetSetNativeAdEventListener_Lcom_yandex_mobile_ads_nativeads_NativeAdEventListener_Handler:Com.Yandex.Mobile.Ads.Nativeads.INativeAdInvoker, YandexMobileAds")]
        void SetNativeAdEventListener(INativeAdEventListener p0);
    }
}
