/*
 * Wraps impression information, delivered to the app-open and banner event listeners, as a single
 * RawData string.
 */
#pragma warning disable 1591

namespace Com.Yandex.Mobile.Ads.Common
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.yandex.mobile.ads.common']/interface[@name='ImpressionData']"
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/common/ImpressionData", "", "Com.Yandex.Mobile.Ads.Common.IImpressionDataInvoker")]
	public interface IImpressionData : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// Only a getter exists, mapped to getRawData with signature ()Ljava/lang/String;, so the
		/// value cannot be set from C#.
		/// </summary>
		string RawData {
			[global::Android.Runtime.Register ("getRawData", "()Ljava/lang/String;", "GetGetRawDataHandler:Com.Yandex.Mobile.Ads.Common.IImpressionDataInvoker, YandexMobileAds")] get;
		}

	}
}
