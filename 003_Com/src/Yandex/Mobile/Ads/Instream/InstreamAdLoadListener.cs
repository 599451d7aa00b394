/*
 * Receives the result of loading an in-stream ad: either a failure string or an IInstreamAd whose
 * AdBreaks list describes its breaks.
 */
#pragma warning disable 1591

namespace Com.Yandex.Mobile.Ads.Instream
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.yandex.mobile.ads.instream']/interface[@name='InstreamAdLoadListener']"
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/instream/InstreamAdLoadListener", "", "Com.Yandex.Mobile.Ads.Instream.IInstreamAdLoadListenerInvoker")]
	public interface IInstreamAdLoadListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{


		/// <summary>
		/// Here failure is a nullable string, unlike the AdRequestError used by the app-open and
		/// banner load callbacks.
		/// </summary>
		[global::Android.Runtime.Register ("onInstreamAdFailedToLoad", "(Ljava/lang/String;)V", "GetOnInstreamAdFailedToLoad_Ljava_lang_String_Handler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdLoadListenerInvoker, YandexMobileAds")]
		void OnInstreamAdFailedToLoad (string? p0);

		/// <summary>
		/// Receives a nullable IInstreamAd; check it for null before reading AdBreaks.
		/// </summary>
		[global::Android.Runtime.Register ("onInstreamAdLoaded", "(Lcom/yandex/mobile/ads/instream/InstreamAd;)V", "GetOnInstreamAdLoaded_Lcom_yandex_mobile_ads_instream_InstreamAd_Handler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdLoadListenerInvoker, YandexMobileAds")]
		void OnInstreamAdLoaded (global::Com.Yandex.Mobile.Ads.Instream.IInstreamAd? p0);

	}
}
