/*
 * Defines callbacks for a banner ad. Load results and user interaction come through one listener,
 * whereas app-open ads split them over a load listener and an event listener. Load failures arrive
 * as AdRequestError and impressions as IImpressionData. The remaining four callbacks have the ()V
 * signature and carry no data. OnLeftApplication and OnReturnedToApplication are a named pair for
 * the app being left and returned to.
 */
#pragma warning disable 1591

namespace Com.Yandex.Mobile.Ads.Banner
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.yandex.mobile.ads.banner']/interface[@name='BannerAdEventListener']"
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/banner/BannerAdEventListener", "", "Com.Yandex.Mobile.Ads.Banner.IBannerAdEventListenerInvoker")]
	public interface IBannerAdEventListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{


		[global::Android.Runtime.Register ("onAdClicked", "()V", "GetOnAdClickedHandler:Com.Yandex.Mobile.Ads.Banner.IBannerAdEventListenerInvoker, YandexMobileAds")]
		void OnAdClicked ();

		/// <summary>
		/// Uses the same nullable AdRequestError type as the app-open load failure.
		/// </summary>
		[global::Android.Runtime.Register ("onAdFailedToLoad", "(Lcom/yandex/mobile/ads/common/AdRequestError;)V", "GetOnAdFailedToLoad_Lcom_yandex_mobile_ads_common_AdRequestError_Handler:Com.Yandex.Mobile.Ads.Banner.IBannerAdEventListenerInvoker, YandexMobileAds")]
		void OnAdFailedToLoad (global::Com.Yandex.Mobile.Ads.Common.AdRequestError? p0);

		/// <summary>
		/// Unlike IAppOpenAdLoadListener.OnAdLoaded, this receives no ad object, since ()V takes no
		/// arguments.
		/// </summary>
		[global::Android.Runtime.Register ("onAdLoaded", "()V", "GetOnAdLoadedHandler:Com.Yandex.Mobile.Ads.Banner.IBannerAdEventListenerInvoker, YandexMobileAds")]
		void OnAdLoaded ();

		/// <summary>
		/// The Java name is onImpression, not onAdImpression as in the app-open listener. The
		/// Register name must match that Java spelling exactly for the call to bind.
		/// </summary>
		[global::Android.Runtime.Register ("onImpression", "(Lcom/yandex/mobile/ads/common/ImpressionData;)V", "GetOnImpression_Lcom_yandex_mobile_ads_common_ImpressionData_Handler:Com.Yandex.Mobile.Ads.Banner.IBannerAdEventListenerInvoker, YandexMobileAds")]
		void OnImpression (global::Com.Yandex.Mobile.Ads.Common.IImpressionData? p0);

		[global::Android.Runtime.Register ("onLeftApplication", "()V", "GetOnLeftApplicationHandler:Com.Yandex.Mobile.Ads.Banner.IBannerAdEventListenerInvoker, YandexMobileAds")]
		void OnLeftApplication ();

		[global::Android.Runtime.Register ("onReturnedToApplication", "()V", "GetOnReturnedToApplicationHandler:Com.Yandex.Mobile.Ads.Banner.IBannerAdEventListenerInvoker, YandexMobileAds")]
		void OnReturnedToApplication ();

	}
}
