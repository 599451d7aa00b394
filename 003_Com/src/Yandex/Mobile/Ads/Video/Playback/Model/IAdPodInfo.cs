/*
 * Wraps com/yandex/mobile/ads/video/playback/model/AdPodInfo with two read-only int properties,
 * AdPosition and AdsCount, each mapped to a Java getter with signature ()I.
 */
using System;
using Android.OS;


namespace Com.Yandex.Mobile.Ads.Video.Playback.Model
{
    [global::Android.Runtime.Register ("com/yandex/mobile/ads/video/playback/model/AdPodInfo", "", "Com.Yandex.Mobile.Ads.Video.Playback.Model.IAdPodInfoInvoker")]
    public partial interface IAdPodInfo : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {

        int AdPosition {
            [global::Android.Runtime.Register ("getAdPosition", "()I", "GetGetAdPositionHandler:Com.Yandex.Mobile.Ads.Video.Playback.Model.IAdPodInfoInvoker, YandexMobileAds")] get;
        }

        /// <summary>
        /// No relation between AdPosition and AdsCount is enforced on this side; both are read from
        /// the Java object as they are.
        /// </summary>
        int AdsCount {
            [global::Android.Runtime.Register ("getAdsCount", "()I", "GetGetAdsCountHandler:Com.Yandex.Mobile.Ads.Video.Playback.Model.IAdPodInfoInvoker, YandexMobileAds")] get;
        }
    }
}
