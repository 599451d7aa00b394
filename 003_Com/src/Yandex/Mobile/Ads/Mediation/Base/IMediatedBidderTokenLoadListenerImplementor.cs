/*
 * Java-visible listener object that turns the two bidder token callbacks into .NET events. Each
 * callback wraps its string in the matching EventArgs and invokes the handler field with the
 * sender stored at construction. __IsEmpty lets event removal code tell when neither handler field
 * is set.
 */
using System;
using Android.Runtime;

namespace Com.Yandex.Mobile.Ads.Mediation.Base {

	// Implementor class for IMediatedBidderTokenLoadListener
	[global::Android.Runtime.Register ("mono/com/yandex/mobile/ads/mediation/base/MediatedBidderTokenLoadListenerImplementor")]
	internal sealed class IMediatedBidderTokenLoadListenerImplementor : global::Java.Lang.Object, IMediatedBidderTokenLoadListener {
		object sender;
		/// <summary>
		/// Creates the Java peer through its no-argument constructor first; sender is stored only
		/// after that succeeds.
		/// </summary>
		public IMediatedBidderTokenLoadListenerImplementor (object sender) :
			base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/yandex/mobile/ads/mediation/base/MediatedBidderTokenLoadListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V", new global::Android.Runtime.JValue [0]);
			this.sender = sender;
		}


		public void OnBidderTokenFailedToLoad (string? p0)
		{
			// Does nothing when no handler is attached. A null string from Java passes through to
			// P0 as null, despite the ! operator.
			OnBidderTokenFailedToLoadHandler?.Invoke (sender, new BidderTokenFailedToLoadEventArgs (p0!));
		}

		public void OnBidderTokenLoaded (string? p0)
		{
			OnBidderTokenLoadedHandler?.Invoke (sender, new BidderTokenLoadedEventArgs (p0!));
		}

		public EventHandler<BidderTokenFailedToLoadEventArgs>? OnBidderTokenFailedToLoadHandler;
		public EventHandler<BidderTokenLoadedEventArgs>? OnBidderTokenLoadedHandler;

		internal static bool __IsEmpty (IMediatedBidderTokenLoadListenerImplementor value)
		{
			return value.OnBidderTokenFailedToLoadHandler == null && value.OnBidderTokenLoadedHandler == null;
		}
	}
}
