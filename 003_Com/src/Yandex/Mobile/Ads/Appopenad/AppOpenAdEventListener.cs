/*
 * Defines callbacks that a Java app-open ad raises around showing, implemented in C# and passed to
 * IAppOpenAd.SetAdEventListener. Java reaches each method through the handler named in the third
 * Register argument on the invoker type. That handler connects the Java call to the managed
 * override. Only OnAdFailedToShow and OnAdImpression carry data; the other three callbacks have
 * the ()V signature.
 */
#pragma warning disable 1591

namespace Com.Yandex.Mobile.Ads.Appopenad
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.yandex.mobile.ads.appopenad']/interface[@name='AppOpenAdEventListener']"
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/appopenad/AppOpenAdEventListener", "", "Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdEventListenerInvoker")]
	public interface IAppOpenAdEventListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{


		[global::Android.Runtime.Register ("onAdClicked", "()V", "GetOnAdClickedHandler:Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdEventListenerInvoker, YandexMobileAds")]
		void OnAdClicked ();

		/// <summary>
		/// Like OnAdClicked and OnAdShown, this callback takes no arguments and returns nothing,
		/// per ()V.
		/// </summary>
		[global::Android.Runtime.Register ("onAdDismissed", "()V", "GetOnAdDismissedHandler:Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdEventListenerInvoker, YandexMobileAds")]
		void OnAdDismissed ();

		/// <summary>
		/// Receives an IAdError whose Description explains the failure. The parameter is nullable,
		/// so check it before reading Description.
		/// </summary>
		[global::Android.Runtime.Register ("onAdFailedToShow", "(Lcom/yandex/mobile/ads/common/AdError;)V", "GetOnAdFailedToShow_Lcom_yandex_mobile_ads_common_AdError_Handler:Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdEventListenerInvoker, YandexMobileAds")]
		void OnAdFailedToShow (global::Com.Yandex.Mobile.Ads.Common.IAdError? p0);

		/// <summary>
		/// Named onAdImpression on the Java side. It receives IImpressionData, whose RawData string
		/// holds the impression details. The parameter may be null.
		/// </summary>
		[global::Android.Runtime.Register ("onAdImpression", "(Lcom/yandex/mobile/ads/common/ImpressionData;)V", "GetOnAdImpression_Lcom_yandex_mobile_ads_common_ImpressionData_Handler:Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdEventListenerInvoker, YandexMobileAds")]
		void OnAdImpression (global::Com.Yandex.Mobile.Ads.Common.IImpressionData? p0);

		[global::Android.Runtime.Register ("onAdShown", "()V", "GetOnAdShownHandler:Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdEventListenerInvoker, YandexMobileAds")]
		void OnAdShown ();

	}
}
