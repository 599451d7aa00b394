/*
 * Maps the Java listener interface that receives the outcome of a bidder token load, so C# code
 * can implement it and Java can call back through the invoker type named in the attribute.
 */
using Android.Runtime;
using Java.Interop;

namespace Com.Monetization.Ads.Mediation.Base {
	[global::Android.Runtime.Register ("com/monetization/ads/mediation/base/MediatedBidderTokenLoadListener", "", "Com.Monetization.Ads.Mediation.Base.IMediatedBidderTokenLoadListenerInvoker")]
	public interface IMediatedBidderTokenLoadListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		/// <summary>
		/// The JNI signature takes one Java string and returns nothing; the string arrives as p0
		/// and may be null.
		/// </summary>
		[global::Android.Runtime.Register ("onBidderTokenFailedToLoad", "(Ljava/lang/String;)V", "GetOnBidderTokenFailedToLoad_Ljava_lang_String_Handler:Com.Monetization.Ads.Mediation.Base.IMediatedBidderTokenLoadListenerInvoker, YandexMobileAds")]
		void OnBidderTokenFailedToLoad (string? p0);

		[global::Android.Runtime.Register ("onBidderTokenLoaded", "(Ljava/lang/String;)V", "GetOnBidderTokenLoaded_Ljava_lang_String_Handler:Com.Monetization.Ads.Mediation.Base.IMediatedBidderTokenLoadListenerInvoker, YandexMobileAds")]
		void OnBidderTokenLoaded (string? p0);

	}
}
