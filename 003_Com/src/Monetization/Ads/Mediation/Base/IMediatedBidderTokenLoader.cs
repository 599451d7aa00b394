/*
 * Maps the Java interface for an object that loads a bidder token from an Android context, a
 * string-to-string map and a listener. The method returns nothing, so any result must come back
 * through that listener.
 */
using Android.Runtime;
using Java.Interop;
using System.Collections.Generic;

namespace Com.Monetization.Ads.Mediation.Base {
	[global::Android.Runtime.Register ("com/monetization/ads/mediation/base/MediatedBidderTokenLoader", "", "Com.Monetization.Ads.Mediation.Base.IMediatedBidderTokenLoaderInvoker")]
	public interface IMediatedBidderTokenLoader : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		/// <summary>
		/// The Java side receives the map as java.util.Map, and every parameter is nullable on the
		/// C# side.
		/// </summary>
		[global::Android.Runtime.Register ("loadBidderToken", "(Landroid/content/Context;Ljava/util/Map;Lcom/monetization/ads/mediation/base/MediatedBidderTokenLoadListener;)V", "GetLoadBidderToken_Landroid_content_Context_Ljava_util_Map_Lcom_monetization_ads_mediation_base_MediatedBidderTokenLoadListener_Handler:Com.Monetization.Ads.Mediation.Base.IMediatedBidderTokenLoaderInvoker, YandexMobileAds")]
		void LoadBidderToken (global::Android.Content.Context? p0, IDictionary<string, string?>? p1, global::Com.Monetization.Ads.Mediation.Base.IMediatedBidderTokenLoadListener? p2);

	}
}
