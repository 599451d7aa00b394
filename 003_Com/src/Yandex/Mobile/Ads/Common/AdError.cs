/*
 * Exposes why an ad failed to show as one read-only Description string, read through the Java
 * getDescription method.
 */
#pragma warning disable 1591

namespace Com.Yandex.Mobile.Ads.Common
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.yandex.mobile.ads.common']/interface[@name='AdError']"
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/common/AdError", "", "Com.Yandex.Mobile.Ads.Common.IAdErrorInvoker")]
	public interface IAdError : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// Only a getter is registered, with signature ()Ljava/lang/String;, so the property is
		/// read-only from C#.
		/// </summary>
		string Description {
			[global::Android.Runtime.Register ("getDescription", "()Ljava/lang/String;", "GetGetDescriptionHandler:Com.Yandex.Mobile.Ads.Common.IAdErrorInvoker, YandexMobileAds")] get;
		}

	}
}
