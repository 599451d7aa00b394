using Android.Runtime;
using Android.Views;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Nativeads {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.yandex.mobile.ads.nativeads']/interface[@name='ClosableNativeAdEventListener']"
	[Register ("com/yandex/mobile/ads/nativeads/ClosableNativeAdEventListener", "", "Com.Yandex.Mobile.Ads.Nativeads.IClosableNativeAdEventListenerInvoker")]
	public interface IClosableNativeAdEventListener : global::Android.Runtime.IJavaObject, global::Com.Yandex.Mobile.Ads.Nativeads.INativeAdEventListener {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.nativeads']/interface[@name='ClosableNativeAdEventListener']/method[@name='closeNativeAd' and count(parameter)=0]"
		[Register ("closeNativeAd", "()V", "GetCloseNativeAdHandler:Com.Yandex.Mobile.Ads.Nativeads.IClosableNativeAdEventListenerInvoker, YandexMobileAds")]
		void CloseNativeAd ();

	}
}
