/*
 * Wraps com/yandex/mobile/ads/video/playback/model/SkipInfo and exposes one read-only SkipOffset
 * from getSkipOffset, whose signature ()J is a 64-bit Java long matching C# long.
 */
using System;
using System.Runtime.CompilerServices;
using Android.OS;


namespace Com.Yandex.Mobile.Ads.Video.Playback.Model
{
    [global::Android.Runtime.Register ("com/yandex/mobile/ads/video/playback/model/SkipInfo", "", "Com.Yandex.Mobile.Ads.Video.Playback.Model.ISkipInfoInvoker")]
    public partial interface ISkipInfo : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {

        long SkipOffset {
            [global::Android.Runtime.Register ("getSkipOffset", "()J", "GetGetSkipOffsetHandler:Com.Yandex.Mobile.Ads.Video.Playback.Model.ISkipInfoInvoker, YandexMobileAds")] get;
        }
    }
}
