/*
 * Represents a loaded in-stream ad, as delivered to IInstreamAdLoadListener.OnInstreamAdLoaded. It
 * exposes the ad's breaks as a list.
 */
#pragma warning disable 1591

namespace Com.Yandex.Mobile.Ads.Instream
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.yandex.mobile.ads.instream']/interface[@name='InstreamAd']"
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/instream/InstreamAd", "", "Com.Yandex.Mobile.Ads.Instream.IInstreamAdInvoker")]
	public interface IInstreamAd : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// The Java side returns a raw java.util.List per its ()Ljava/util/List; signature. The C#
		/// property types the elements as IInstreamAdBreak.
		/// </summary>
		global::System.Collections.Generic.IList<global::Com.Yandex.Mobile.Ads.Instream.IInstreamAdBreak> AdBreaks {
			[global::Android.Runtime.Register ("getAdBreaks", "()Ljava/util/List;", "GetGetAdBreaksHandler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdInvoker, YandexMobileAds")] get;
		}

	}
}
