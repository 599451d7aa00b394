/*
 * Defines callbacks for the lifecycle of a single ad break: prepared, started, completed, or
 * failed with an error string. The methods are declared in alphabetical order, which says nothing
 * about the order Java calls them in. These callbacks cover individual breaks, while
 * IInstreamAdListener covers the in-stream ad as a whole.
 */
#pragma warning disable 1591

namespace Com.Yandex.Mobile.Ads.Instream
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.yandex.mobile.ads.instream']/interface[@name='InstreamAdBreakEventListener']"
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/instream/InstreamAdBreakEventListener", "", "Com.Yandex.Mobile.Ads.Instream.IInstreamAdBreakEventListenerInvoker")]
	public interface IInstreamAdBreakEventListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{


		[global::Android.Runtime.Register ("onInstreamAdBreakCompleted", "()V", "GetOnInstreamAdBreakCompletedHandler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdBreakEventListenerInvoker, YandexMobileAds")]
		void OnInstreamAdBreakCompleted ();

		/// <summary>
		/// Unlike most string callbacks in these listeners, p0 here is declared non-nullable.
		/// </summary>
		[global::Android.Runtime.Register ("onInstreamAdBreakError", "(Ljava/lang/String;)V", "GetOnInstreamAdBreakError_Ljava_lang_String_Handler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdBreakEventListenerInvoker, YandexMobileAds")]
		void OnInstreamAdBreakError (string p0);

		/// <summary>
		/// Like OnInstreamAdBreakCompleted and OnInstreamAdBreakStarted, this has signature ()V and
		/// passes no data.
		/// </summary>
		[global::Android.Runtime.Register ("onInstreamAdBreakPrepared", "()V", "GetOnInstreamAdBreakPreparedHandler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdBreakEventListenerInvoker, YandexMobileAds")]
		void OnInstreamAdBreakPrepared ();

		[global::Android.Runtime.Register ("onInstreamAdBreakStarted", "()V", "GetOnInstreamAdBreakStartedHandler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdBreakEventListenerInvoker, YandexMobileAds")]
		void OnInstreamAdBreakStarted ();

	}
}
