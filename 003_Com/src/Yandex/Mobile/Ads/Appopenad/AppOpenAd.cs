/*
 * Declares the C# view of a Java app-open ad object, which reaches callers through
 * IAppOpenAdLoadListener.OnAdLoaded. A caller can attach an IAppOpenAdEventListener with
 * SetAdEventListener and display the ad with Show. Each Register attribute ties a member to the
 * Java method name and JNI signature it forwards to.
 */
#pragma warning disable 1591

namespace Com.Yandex.Mobile.Ads.Appopenad
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.yandex.mobile.ads.appopenad']/interface[@name='AppOpenAd']"
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/appopenad/AppOpenAd", "", "Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdInvoker")]
	public interface IAppOpenAd : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{


		/// <summary>
		/// The JNI signature takes one listener object and returns void (V). The parameter is
		/// nullable, so null can be passed.
		/// </summary>
		[global::Android.Runtime.Register ("setAdEventListener", "(Lcom/yandex/mobile/ads/appopenad/AppOpenAdEventListener;)V", "GetSetAdEventListener_Lcom_yandex_mobile_ads_appopenad_AppOpenAdEventListener_Handler:Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdInvoker, YandexMobileAds")]
		void SetAdEventListener (global::Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdEventListener? p0);

		/// <summary>
		/// Takes the Android Activity the ad is shown in. The signature returns void, so the
		/// outcome of showing arrives only through the event listener callbacks.
		/// </summary>
		[global::Android.Runtime.Register ("show", "(Landroid/app/Activity;)V", "GetShow_Landroid_app_Activity_Handler:Com.Yandex.Mobile.Ads.Appopenad.IAppOpenAdInvoker, YandexMobileAds")]
		void Show (global::Android.App.Activity? p0);

	}
}
