/*
 * Wraps com/yandex/mobile/ads/nativeads/Rating and exposes one float Rating property whose getter
 * and setter map separately to getRating ("()F") and setRating ("(F)V").
 */
using System;
using System.Runtime.CompilerServices;
using Android.OS;


namespace Com.Yandex.Mobile.Ads.Nativeads
{
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/nativeads/Rating", "", "Com.Yandex.Mobile.Ads.Nativeads.IRatingInvoker")]
	public partial interface IRating : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		float Rating
{
			[global::Android.Runtime.Register ("getRating", "()F", "GetGetRatingHandler:Com.Yandex.Mobile.Ads.Nativeads.IRatingInvoker, YandexMobileAds")] get;
			[global::Android.Runtime.Register ("setRating", "(F)V", "GetSetRating_FHandler:Com.Yandex.Mobile.Ads.Nativeads.IRatingInvoker, YandexMobileAds")] set;
		}
	}
}
