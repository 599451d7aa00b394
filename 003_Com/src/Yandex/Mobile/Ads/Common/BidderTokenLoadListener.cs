/*
 * Receives the outcome of a bidder token request through two callbacks, one for success and one
 * for failure. Each passes a single Java String converted to a C# string.
 */
#pragma warning disable 1591

namespace Com.Yandex.Mobile.Ads.Common
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.yandex.mobile.ads.common']/interface[@name='BidderTokenLoadListener']"
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/common/BidderTokenLoadListener", "", "Com.Yandex.Mobile.Ads.Common.IBidderTokenLoadListenerInvoker")]
	public interface IBidderTokenLoadListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{


		/// <summary>
		/// The string is nullable, so handle null before using it.
		/// </summary>
		[global::Android.Runtime.Register ("onBidderTokenFailedToLoad", "(Ljava/lang/String;)V", "GetOnBidderTokenFailedToLoad_Ljava_lang_String_Handler:Com.Yandex.Mobile.Ads.Common.IBidderTokenLoadListenerInvoker, YandexMobileAds")]
		void OnBidderTokenFailedToLoad (string? p0);

		/// <summary>
		/// The loaded token arrives as a nullable string; check for null before using it.
		/// </summary>
		[global::Android.Runtime.Register ("onBidderTokenLoaded", "(Ljava/lang/String;)V", "GetOnBidderTokenLoaded_Ljava_lang_String_Handler:Com.Yandex.Mobile.Ads.Common.IBidderTokenLoadListenerInvoker, YandexMobileAds")]
		void OnBidderTokenLoaded (string? p0);

	}
}
