using Android.Runtime;
using Android.App;
using Android.Content;
using Com.Yandex.Mobile.Ads.Common;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Interstitial {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.yandex.mobile.ads.interstitial']/interface[@name='InterstitialAd']"
	[Register ("com/yandex/mobile/ads/interstitial/InterstitialAd", "", "Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdInvoker")]
	public interface IInterstitialAd : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// Read-only property bound to the Java getter getInfo(); the binding exposes no setter, so
		/// the value can only be read from the Java object. The Register attribute sits on the get
		/// accessor, not on the property, because the Java side has only a method, and the
		/// connector string names the invoker handler that marshals the returned AdInfo. Renaming
		/// the accessor or moving the attribute breaks the JNI lookup at runtime rather than at
		/// compile time. The "()Lcom/yandex/mobile/ads/common/AdInfo;" signature must match the
		/// Java method exactly: no parameters, returning an AdInfo object. Because IInterstitialAd
		/// extends IJavaObject, any managed class implementing it must also supply a Java peer
		/// handle, which in practice means deriving from Java.Lang.Object.
		/// </summary>
		global::Com.Yandex.Mobile.Ads.Common.AdInfo Info {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.interstitial']/interface[@name='InterstitialAd']/method[@name='getInfo' and count(parameter)=0]"
			[Register ("getInfo", "()Lcom/yandex/mobile/ads/common/AdInfo;", "GetGetInfoHandler:Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdInvoker, YandexMobileAds")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.interstitial']/interface[@name='InterstitialAd']/method[@name='setAdEventListener' and count(parameter)=1 and parameter[1][@type='com.yandex.mobile.ads.interstitial.InterstitialAdEventListener']]"
		[Register ("setAdEventListener", "(Lcom/yandex/mobile/ads/interstitial/InterstitialAdEventListener;)V", "GetSetAdEventListener_Lcom_yandex_mobile_ads_interstitial_InterstitialAdEventListener_Handler:Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdInvoker, YandexMobileAds")]
		void SetAdEventListener (global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.interstitial']/interface[@name='InterstitialAd']/method[@name='show' and count(parameter)=1 and parameter[1][@type='android.app.Activity']]"
		[Register ("show", "(Landroid/app/Activity;)V", "GetShow_Landroid_app_Activity_Handler:Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdInvoker, YandexMobileAds")]
		void Show (global::Android.App.Activity p0);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.yandex.mobile.ads.interstitial']/interface[@name='InterstitialAdLoadListener']"
	[Register ("com/yandex/mobile/ads/interstitial/InterstitialAdLoadListener", "", "Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdLoadListenerInvoker")]
	public interface IInterstitialAdLoadListener : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.interstitial']/interface[@name='InterstitialAdLoadListener']/method[@name='onAdFailedToLoad' and count(parameter)=1 and parameter[1][@type='com.yandex.mobile.ads.common.AdRequestError']]"
		[Register ("onAdFailedToLoad", "(Lcom/yandex/mobile/ads/common/AdRequestError;)V", "GetOnAdFailedToLoad_Lcom_yandex_mobile_ads_common_AdRequestError_Handler:Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdLoadListenerInvoker, YandexMobileAds")]
		void OnAdFailedToLoad (global::Com.Yandex.Mobile.Ads.Common.AdRequestError p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.interstitial']/interface[@name='InterstitialAdLoadListener']/method[@name='onAdLoaded' and count(parameter)=1 and parameter[1][@type='com.yandex.mobile.ads.interstitial.InterstitialAd']]"
		[Register ("onAdLoaded", "(Lcom/yandex/mobile/ads/interstitial/InterstitialAd;)V", "GetOnAdLoaded_Lcom_yandex_mobile_ads_interstitial_InterstitialAd_Handler:Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdLoadListenerInvoker, YandexMobileAds")]
		void OnAdLoaded (global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAd p0);

	}
}
