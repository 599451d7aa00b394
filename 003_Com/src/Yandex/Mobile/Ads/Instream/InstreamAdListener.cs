/*
 * Defines callbacks for an in-stream ad as a whole: prepared, completed, or an error. Per-break
 * events go to IInstreamAdBreakEventListener instead. Only OnError carries data.
 */
#pragma warning disable 1591

namespace Com.Yandex.Mobile.Ads.Instream
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.yandex.mobile.ads.instream']/interface[@name='InstreamAdListener']"
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/instream/InstreamAdListener", "", "Com.Yandex.Mobile.Ads.Instream.IInstreamAdListenerInvoker")]
	public interface IInstreamAdListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{


		/// <summary>
		/// The error arrives as a plain string declared non-nullable, not as an IAdError object.
		/// </summary>
		[global::Android.Runtime.Register ("onError", "(Ljava/lang/String;)V", "GetOnError_Ljava_lang_String_Handler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdListenerInvoker, YandexMobileAds")]
		void OnError (string p0);

		[global::Android.Runtime.Register ("onInstreamAdCompleted", "()V", "GetOnInstreamAdCompletedHandler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdListenerInvoker, YandexMobileAds")]
		void OnInstreamAdCompleted ();

		/// <summary>
		/// Like OnInstreamAdCompleted, this has signature ()V and passes no data.
		/// </summary>
		[global::Android.Runtime.Register ("onInstreamAdPrepared", "()V", "GetOnInstreamAdPreparedHandler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdListenerInvoker, YandexMobileAds")]
		void OnInstreamAdPrepared ();

	}
}
