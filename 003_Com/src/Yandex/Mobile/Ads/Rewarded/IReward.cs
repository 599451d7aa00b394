/*
 * Read-only wrapper for com/yandex/mobile/ads/rewarded/Reward with an int Amount and a nullable
 * string Type, each getter mapped to its Java method.
 */
using System;
using System.Runtime.CompilerServices;
using Android.OS;


namespace Com.Yandex.Mobile.Ads.Rewarded
{
    [global::Android.Runtime.Register ("com/yandex/mobile/ads/rewarded/Reward", "", "Com.Yandex.Mobile.Ads.Rewarded.IRewardInvoker")]
    public partial interface IReward : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {

        /// <summary>
        /// Maps getAmount with JNI signature ()I, a 32-bit Java int, which fits C# int exactly.
        /// </summary>
        int Amount {
            [global::Android.Runtime.Register ("getAmount", "()I", "GetGetAmountHandler:Com.Yandex.Mobile.Ads.Rewarded.IRewardInvoker, YandexMobileAds")] get;
        }

        string? Type {
            [global::Android.Runtime.Register ("getType", "()Ljava/lang/String;", "GetGetTypeHandler:Com.Yandex.Mobile.Ads.Rewarded.IRewardInvoker, YandexMobileAds")] get;
        }
    }
}
