/*
 * Receives the result of loading an app-open ad, either an AdRequestError or the loaded
 * IAppOpenAd. The ad passed to OnAdLoaded is the object a caller then sets an event listener on
 * and shows. This listener carries only load results; show-time events go to
 * IAppOpenAdEventListener.
 */
#pragma warning disable 1591

namespace Com.Yandex.Mobile.Ads.Appopenad
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.yandex.mobile.ads.appopenad']/interface[@name='AppOpenAdLoadListener']"
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/appopenad/AppOpenAdLoadListener", "", "Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdLoadListenerInvoker")]
	public interface IAppOpenAdLoadListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{


		/// <summary>
		/// AdRequestError is bound as a class, not an interface, unlike IAdError, which reports
		/// show failures. The value is nullable.
		/// </summary>
		[global::Android.Runtime.Register ("onAdFailedToLoad", "(Lcom/yandex/mobile/ads/common/AdRequestError;)V", "GetOnAdFailedToLoad_Lcom_yandex_mobile_ads_common_AdRequestError_Handler:Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdLoadListenerInvoker, YandexMobileAds")]
		void OnAdFailedToLoad (global::Com.Yandex.Mobile.Ads.Common.AdRequestError? p0);

		/// <summary>
		/// Hands over the loaded ad as IAppOpenAd. Keep the reference to show it later. Check for
		/// null, since the parameter allows it.
		/// </summary>
		[global::Android.Runtime.Register ("onAdLoaded", "(Lcom/yandex/mobile/ads/appopenad/AppOpenAd;)V", "GetOnAdLoaded_Lcom_yandex_mobile_ads_appopenad_AppOpenAd_Handler:Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdLoadListenerInvoker, YandexMobileAds")]
		void OnAdLoaded (global::Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAd? p0);

	}
}
