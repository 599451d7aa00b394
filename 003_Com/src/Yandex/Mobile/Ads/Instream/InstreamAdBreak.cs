/*
 * Describes one ad break within an in-stream ad: its placement, as an InstreamAdBreakPosition
 * object, and its type, as a string. Both are read-only getters.
 */
#pragma warning disable 1591

namespace Com.Yandex.Mobile.Ads.Instream
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.yandex.mobile.ads.instream']/interface[@name='InstreamAdBreak']"
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/instream/InstreamAdBreak", "", "Com.Yandex.Mobile.Ads.Instream.IInstreamAdBreakInvoker")]
	public interface IInstreamAdBreak : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// Returns a Java object of class InstreamAdBreakPosition, which is bound as a class rather
		/// than an interface.
		/// </summary>
		global::Com.Yandex.Mobile.Ads.Instream.InstreamAdBreakPosition AdBreakPosition {
			[global::Android.Runtime.Register ("getAdBreakPosition", "()Lcom/yandex/mobile/ads/instream/InstreamAdBreakPosition;", "GetGetAdBreakPositionHandler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdBreakInvoker, YandexMobileAds")] get;
		}

		/// <summary>
		/// Type is a plain string, not an enum, so callers compare its values as text.
		/// </summary>
		string Type {
			[global::Android.Runtime.Register ("getType", "()Ljava/lang/String;", "GetGetTypeHandler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdBreakInvoker, YandexMobileAds")] get;
		}

	}
}
