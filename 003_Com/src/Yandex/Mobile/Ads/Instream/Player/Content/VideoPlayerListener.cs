/*
 * Reports state changes of the content video player back to the ads library, pairing with
 * IVideoPlayer. OnVideoPrepared, OnVideoPaused and OnVideoResumed match PrepareVideo, PauseVideo
 * and ResumeVideo. OnVideoCompleted and OnVideoError have no matching request method. Each of the
 * five callbacks has signature ()V and carries no data.
 */
#pragma warning disable 1591

namespace Com.Yandex.Mobile.Ads.Instream.Player.Content
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.yandex.mobile.ads.instream.player.content']/interface[@name='VideoPlayerListener']"
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/instream/player/content/VideoPlayerListener", "", "Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerListenerInvoker")]
	public interface IVideoPlayerListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{


		/// <summary>
		/// Has no matching request in IVideoPlayer; the player raises it on its own when playback
		/// ends.
		/// </summary>
		[global::Android.Runtime.Register ("onVideoCompleted", "()V", "GetOnVideoCompletedHandler:Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerListenerInvoker, YandexMobileAds")]
		void OnVideoCompleted ();

		/// <summary>
		/// Carries no error detail, unlike the string-based error callbacks of the in-stream
		/// listeners.
		/// </summary>
		[global::Android.Runtime.Register ("onVideoError", "()V", "GetOnVideoErrorHandler:Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerListenerInvoker, YandexMobileAds")]
		void OnVideoError ();

		[global::Android.Runtime.Register ("onVideoPaused", "()V", "GetOnVideoPausedHandler:Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerListenerInvoker, YandexMobileAds")]
		void OnVideoPaused ();

		[global::Android.Runtime.Register ("onVideoPrepared", "()V", "GetOnVideoPreparedHandler:Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerListenerInvoker, YandexMobileAds")]
		void OnVideoPrepared ();

		[global::Android.Runtime.Register ("onVideoResumed", "()V", "GetOnVideoResumedHandler:Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerListenerInvoker, YandexMobileAds")]
		void OnVideoResumed ();

	}
}
