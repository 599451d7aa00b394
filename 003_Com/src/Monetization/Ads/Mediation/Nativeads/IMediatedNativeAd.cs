/*
 * Maps the Java interface for a mediated native ad object. It exposes an assets object, can be
 * bound to and unbound from the views that a view provider hands out, and can be destroyed. The
 * interface itself enforces no call order, and bind and unbind both take the same provider type.
 */
using Android.Runtime;
using Java.Interop;

namespace Com.Monetization.Ads.Mediation.Nativeads {
	[global::Android.Runtime.Register ("com/monetization/ads/mediation/nativeads/MediatedNativeAd", "", "Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdInvoker")]
	public interface IMediatedNativeAd : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		/// <summary>
		/// Only a Java getter is registered, so the property is read-only and C# implementations
		/// supply a getter alone.
		/// </summary>
		global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets? MediatedNativeAdAssets {
			[global::Android.Runtime.Register ("getMediatedNativeAdAssets", "()Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets;", "GetGetMediatedNativeAdAssetsHandler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdInvoker, YandexMobileAds")]
			get;
		}

		[global::Android.Runtime.Register ("bindNativeAd", "(Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdViewProvider;)V", "GetBindNativeAd_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAdViewProvider_Handler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdInvoker, YandexMobileAds")]
		void BindNativeAd (global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider? p0);

		/// <summary>
		/// Takes no arguments and returns nothing, as the ()V signature shows.
		/// </summary>
		[global::Android.Runtime.Register ("destroy", "()V", "GetDestroyHandler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdInvoker, YandexMobileAds")]
		void Destroy ();

		[global::Android.Runtime.Register ("unbindNativeAd", "(Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdViewProvider;)V", "GetUnbindNativeAd_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAdViewProvider_Handler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdInvoker, YandexMobileAds")]
		void UnbindNativeAd (global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider? p0);

	}
}
