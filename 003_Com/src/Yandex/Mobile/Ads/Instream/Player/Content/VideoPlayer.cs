/*
 * Lets the ads library query and drive a content video player implemented in C#. The
 * implementation reports duration, position and volume, and pauses, prepares and resumes playback
 * when asked. The control methods all return void, so the only channel back to Java is the
 * IVideoPlayerListener passed to SetVideoPlayerListener. An implementation keeps that listener and
 * calls its methods, such as OnVideoPrepared or OnVideoPaused, as its player changes state.
 */
#pragma warning disable 1591

namespace Com.Yandex.Mobile.Ads.Instream.Player.Content
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.yandex.mobile.ads.instream.player.content']/interface[@name='VideoPlayer']"
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/instream/player/content/VideoPlayer", "", "Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerInvoker")]
	public interface IVideoPlayer : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// JNI type J maps to a 64-bit long. The signature fixes no unit, so report it in the same
		/// unit as VideoPosition so the two can be compared.
		/// </summary>
		long VideoDuration {
			[global::Android.Runtime.Register ("getVideoDuration", "()J", "GetGetVideoDurationHandler:Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerInvoker, YandexMobileAds")] get;
		}

		/// <summary>
		/// Also a 64-bit long; it is read through getVideoPosition on each access.
		/// </summary>
		long VideoPosition {
			[global::Android.Runtime.Register ("getVideoPosition", "()J", "GetGetVideoPositionHandler:Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerInvoker, YandexMobileAds")] get;
		}

		/// <summary>
		/// JNI type F maps to a 32-bit float.
		/// </summary>
		float Volume {
			[global::Android.Runtime.Register ("getVolume", "()F", "GetGetVolumeHandler:Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerInvoker, YandexMobileAds")] get;
		}


		/// <summary>
		/// This has signature ()V, so it returns nothing. Completion is reported through
		/// IVideoPlayerListener.OnVideoPaused.
		/// </summary>
		[global::Android.Runtime.Register ("pauseVideo", "()V", "GetPauseVideoHandler:Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerInvoker, YandexMobileAds")]
		void PauseVideo ();

		/// <summary>
		/// Returns nothing. Readiness is reported later through
		/// IVideoPlayerListener.OnVideoPrepared.
		/// </summary>
		[global::Android.Runtime.Register ("prepareVideo", "()V", "GetPrepareVideoHandler:Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerInvoker, YandexMobileAds")]
		void PrepareVideo ();

		/// <summary>
		/// Returns nothing. The resume is reported through IVideoPlayerListener.OnVideoResumed.
		/// </summary>
		[global::Android.Runtime.Register ("resumeVideo", "()V", "GetResumeVideoHandler:Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerInvoker, YandexMobileAds")]
		void ResumeVideo ();

		/// <summary>
		/// The listener is nullable, so an implementation handles null, for example by clearing the
		/// listener it stored.
		/// </summary>
		[global::Android.Runtime.Register ("setVideoPlayerListener", "(Lcom/yandex/mobile/ads/instream/player/content/VideoPlayerListener;)V", "GetSetVideoPlayerListener_Lcom_yandex_mobile_ads_instream_player_content_VideoPlayerListener_Handler:Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerInvoker, YandexMobileAds")]
		void SetVideoPlayerListener (global::Com.Yandex.Mobile.Ads.Instream.Player.Content.IVideoPlayerListener? p0);

	}
}
