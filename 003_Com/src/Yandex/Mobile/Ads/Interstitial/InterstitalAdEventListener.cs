#pragma warning disable 1591

namespace Com.Yandex.Mobile.Ads.Interstitial
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.yandex.mobile.ads.interstitial']/interface[@name='InterstitialAdEventListener']"
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/interstitial/InterstitialAdEventListener", "", "Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerInvoker")]
	public interface IInterstitialAdEventListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{


		/// <summary>
		/// Uses the same Java method names and descriptors as the app-open event listener, but
		/// binds them to a separate Java interface. Implement the one matching the ad type.
		/// </summary>
		[global::Android.Runtime.Register ("onAdClicked", "()V", "GetOnAdClickedHandler:Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerInvoker, YandexMobileAds")]
		void OnAdClicked ();

		[global::Android.Runtime.Register ("onAdDismissed", "()V", "GetOnAdDismissedHandler:Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerInvoker, YandexMobileAds")]
		void OnAdDismissed ();

		/// <summary>
		/// Show failures pass the IAdError interface, which may be null.
		/// </summary>
		[global::Android.Runtime.Register ("onAdFailedToShow", "(Lcom/yandex/mobile/ads/common/AdError;)V", "GetOnAdFailedToShow_Lcom_yandex_mobile_ads_common_AdError_Handler:Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerInvoker, YandexMobileAds")]
		void OnAdFailedToShow (global::Com.Yandex.Mobile.Ads.Common.IAdError? p0);

		/// <summary>
		/// Impression data may be null. It is the same IImpressionData type used in the app-open
		/// and banner callbacks.
		/// </summary>
		[global::Android.Runtime.Register ("onAdImpression", "(Lcom/yandex/mobile/ads/common/ImpressionData;)V", "GetOnAdImpression_Lcom_yandex_mobile_ads_common_ImpressionData_Handler:Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerInvoker, YandexMobileAds")]
		void OnAdImpression (global::Com.Yandex.Mobile.Ads.Common.IImpressionData? p0);

		[global::Android.Runtime.Register ("onAdShown", "()V", "GetOnAdShownHandler:Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerInvoker, YandexMobileAds")]
		void OnAdShown ();

	}
}
