using Android.Runtime;
using Java.Interop;

namespace Com.Monetization.Ads.Mediation.Rewarded {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.monetization.ads.mediation.rewarded']/interface[@name='MediatedRewardedAdapterListener']"
	[Register ("com/monetization/ads/mediation/rewarded/MediatedRewardedAdapterListener", "", "Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListenerInvoker")]
	public interface IMediatedRewardedAdapterListener : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.rewarded']/interface[@name='MediatedRewardedAdapterListener']/method[@name='onAdImpression' and count(parameter)=0]"
		[Register ("onAdImpression", "()V", "GetOnAdImpressionHandler:Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListenerInvoker, YandexMobileAds")]
		void OnAdImpression ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.rewarded']/interface[@name='MediatedRewardedAdapterListener']/method[@name='onRewarded' and count(parameter)=1 and parameter[1][@type='com.monetization.ads.mediation.rewarded.MediatedReward']]"
		[Register ("onRewarded", "(Lcom/monetization/ads/mediation/rewarded/MediatedReward;)V", "GetOnRewarded_Lcom_monetization_ads_mediation_rewarded_MediatedReward_Handler:Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListenerInvoker, YandexMobileAds")]
		void OnRewarded (global::Com.Monetization.Ads.Mediation.Rewarded.MediatedReward p0);
		// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.rewarded']/interface[@name='MediatedRewardedAdapterListener']/method[@name='onRewardedAdClicked' and count(parameter)=0]"

		[Register ("onRewardedAdClicked", "()V", "GetOnRewardedAdClickedHandler:Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListenerInvoker, YandexMobileAds")]
		void OnRewardedAdClicked ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.rewarded']/interface[@name='MediatedRewardedAdapterListener']/method[@name='onRewardedAdDismissed' and count(parameter)=0]"
		[Register ("onRewardedAdDismissed", "()V", "GetOnRewardedAdDismissedHandler:Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListenerInvoker, YandexMobileAds")]
		void OnRewardedAdDismissed ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.rewarded']/interface[@name='MediatedRewardedAdapterListener']/method[@name='onRewardedAdFailedToLoad' and count(parameter)=1 and parameter[1][@type='com.monetization.ads.mediation.base.MediatedAdRequestError']]"
		[Register ("onRewardedAdFailedToLoad", "(Lcom/monetization/ads/mediation/base/MediatedAdRequestError;)V", "GetOnRewardedAdFailedToLoad_Lcom_monetization_ads_mediation_base_MediatedAdRequestError_Handler:Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListenerInvoker, YandexMobileAds")]
		void OnRewardedAdFailedToLoad (global::Com.Monetization.Ads.Mediation.Base.MediatedAdRequestError p0);
		// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.rewarded']/interface[@name='MediatedRewardedAdapterListener']/method[@name='onRewardedAdLeftApplication' and count(parameter)=0]"

		[Register ("onRewardedAdLeftApplication", "()V", "GetOnRewardedAdLeftApplicationHandler:Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListenerInvoker, YandexMobileAds")]
		void OnRewardedAdLeftApplication ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.rewarded']/interface[@name='MediatedRewardedAdapterListener']/method[@name='onRewardedAdLoaded' and count(parameter)=0]"
		[Register ("onRewardedAdLoaded", "()V", "GetOnRewardedAdLoadedHandler:Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListenerInvoker, YandexMobileAds")]
		void OnRewardedAdLoaded ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.rewarded']/interface[@name='MediatedRewardedAdapterListener']/method[@name='onRewardedAdShown' and count(parameter)=0]"
		[Register ("onRewardedAdShown", "()V", "GetOnRewardedAdShownHandler:Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListenerInvoker, YandexMobileAds")]
		void OnRewardedAdShown ();

	}
}
