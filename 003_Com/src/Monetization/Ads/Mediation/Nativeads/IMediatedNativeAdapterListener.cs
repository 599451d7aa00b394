/*
 * Maps the Java listener through which a native ad adapter reports to its caller. It receives a
 * loaded ad through one of two load callbacks, a failure as a MediatedAdRequestError, and
 * user-facing events such as impression, click, open, close and leaving the app. Calls from Java
 * reach a C# implementation through the invoker named in each attribute.
 */
using Android.Runtime;
using Java.Interop;

namespace Com.Monetization.Ads.Mediation.Nativeads {
	[global::Android.Runtime.Register ("com/monetization/ads/mediation/nativeads/MediatedNativeAdapterListener", "", "Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdapterListenerInvoker")]
	public interface IMediatedNativeAdapterListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		/// <summary>
		/// The event callbacks take no arguments and return nothing, as their ()V signatures show.
		/// </summary>
		[global::Android.Runtime.Register ("onAdClicked", "()V", "GetOnAdClickedHandler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdapterListenerInvoker, YandexMobileAds")]
		void OnAdClicked ();

		[global::Android.Runtime.Register ("onAdClosed", "()V", "GetOnAdClosedHandler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdapterListenerInvoker, YandexMobileAds")]
		void OnAdClosed ();

		/// <summary>
		/// The error carries an int code to compare with the MediatedAdRequestError.Code constants;
		/// for example, GetCode() returning 4 means NoFill.
		/// </summary>
		[global::Android.Runtime.Register ("onAdFailedToLoad", "(Lcom/monetization/ads/mediation/base/MediatedAdRequestError;)V", "GetOnAdFailedToLoad_Lcom_monetization_ads_mediation_base_MediatedAdRequestError_Handler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdapterListenerInvoker, YandexMobileAds")]
		void OnAdFailedToLoad (global::Com.Monetization.Ads.Mediation.Base.MediatedAdRequestError? p0);

		[global::Android.Runtime.Register ("onAdImpression", "()V", "GetOnAdImpressionHandler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdapterListenerInvoker, YandexMobileAds")]
		void OnAdImpression ();

		[global::Android.Runtime.Register ("onAdLeftApplication", "()V", "GetOnAdLeftApplicationHandler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdapterListenerInvoker, YandexMobileAds")]
		void OnAdLeftApplication ();

		[global::Android.Runtime.Register ("onAdOpened", "()V", "GetOnAdOpenedHandler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdapterListenerInvoker, YandexMobileAds")]
		void OnAdOpened ();

		/// <summary>
		/// App-install ads and content ads arrive through separate callbacks but share the
		/// IMediatedNativeAd type, so only the callback that is invoked tells the two kinds apart.
		/// </summary>
		[global::Android.Runtime.Register ("onAppInstallAdLoaded", "(Lcom/monetization/ads/mediation/nativeads/MediatedNativeAd;)V", "GetOnAppInstallAdLoaded_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAd_Handler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdapterListenerInvoker, YandexMobileAds")]
		void OnAppInstallAdLoaded (global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAd? p0);

		[global::Android.Runtime.Register ("onContentAdLoaded", "(Lcom/monetization/ads/mediation/nativeads/MediatedNativeAd;)V", "GetOnContentAdLoaded_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAd_Handler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdapterListenerInvoker, YandexMobileAds")]
		void OnContentAdLoaded (global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAd? p0);

	}
}
