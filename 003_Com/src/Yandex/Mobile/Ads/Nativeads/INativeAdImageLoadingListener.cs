/*
 * Declares a single no-argument callback ("()V") for
 * com/yandex/mobile/ads/nativeads/NativeAdImageLoadingListener, registered and unregistered on
 * INativeAd through AddImageLoadingListener and RemoveImageLoadingListener.
 */
using System;
using Java.Lang;

namespace Com.Yandex.Mobile.Ads.Nativeads
{
    [global::Android.Runtime.Register("com/yandex/mobile/ads/nativeads/NativeAdImageLoadingListener", "", "Com.Yandex.Mobile.Ads.Nativeads.INativeAdImageLoadingListenerInvoker")]
    public partial interface INativeAdImageLoadingListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {
        [global::Android.Runtime.Register("onFinishLoadingImages", "()V", "GetOnFinishLoadingImagesHandler:Com.Yandex.Mobile.Ads.Nativeads.INativeAdImageLoadingListenerInvoker, YandexMobileAds")]
        void OnFinishLoadingImages();
    }
}
