/*
 * Defines a single callback that signals initialization has finished. Its ()V signature means it
 * reports completion only and carries no success or error status.
 */
#pragma warning disable 1591

namespace Com.Yandex.Mobile.Ads.Common
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.yandex.mobile.ads.common']/interface[@name='InitializationListener']"
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/common/InitializationListener", "", "Com.Yandex.Mobile.Ads.Common.IInitializationListenerInvoker")]
	public interface IInitializationListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{


		[global::Android.Runtime.Register ("onInitializationCompleted", "()V", "GetOnInitializationCompletedHandler:Com.Yandex.Mobile.Ads.Common.IInitializationListenerInvoker, YandexMobileAds")]
		void OnInitializationCompleted ();

	}
}
