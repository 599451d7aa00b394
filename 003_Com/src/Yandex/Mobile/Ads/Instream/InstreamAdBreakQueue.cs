/*
 * Binds a queue of ad breaks that is generic in T on the Java side, as JavaTypeParameters records,
 * but non-generic in C#. Count gives the queue's size and Poll fetches the next item as an untyped
 * Java object.
 */
#pragma warning disable 1591

namespace Com.Yandex.Mobile.Ads.Instream
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.yandex.mobile.ads.instream']/interface[@name='InstreamAdBreakQueue']"
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/instream/InstreamAdBreakQueue", "", "Com.Yandex.Mobile.Ads.Instream.IInstreamAdBreakQueueInvoker"), global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public interface IInstreamAdBreakQueue : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		int Count {
			[global::Android.Runtime.Register ("getCount", "()I", "GetGetCountHandler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdBreakQueueInvoker, YandexMobileAds")] get;
		}

		// T is erased, so Java returns Object and the C# return type is Java.Lang.Object. Callers
		// cast it to the element type. The return is nullable, so check for null before casting.
		[global::Android.Runtime.Register ("poll", "()Ljava/lang/Object;", "GetPollHandler:Com.Yandex.Mobile.Ads.Instream.IInstreamAdBreakQueueInvoker, YandexMobileAds")]
		global::Java.Lang.Object? Poll ();

	}
}
