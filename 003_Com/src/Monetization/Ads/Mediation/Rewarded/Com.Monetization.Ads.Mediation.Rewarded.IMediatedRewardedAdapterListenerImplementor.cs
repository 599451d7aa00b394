/*
 * Implements the Java rewarded-adapter listener in managed code by turning each Java callback into
 * a call to a matching .NET EventHandler field. The constructor creates the Java-side object and
 * stores the sender that every handler receives. Each callback copies its handler into a local
 * before the null check, so a handler cleared between the check and the call is not invoked as
 * null; with no handler attached the callback does nothing. __IsEmpty reports whether all eight
 * handler fields are unset.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;


namespace Com.Monetization.Ads.Mediation.Rewarded {
	[global::Android.Runtime.Register ("mono/com/monetization/ads/mediation/rewarded/MediatedRewardedAdapterListenerImplementor")]
	internal sealed class IMediatedRewardedAdapterListenerImplementor : global::Java.Lang.Object, global::Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListener {
		/// <summary>
		/// Passed as the first argument to every handler.
		/// </summary>
		private object sender;

		public EventHandler? OnAdImpressionHandler;
		public EventHandler<RewardedEventArgs>? OnRewardedHandler;
		public EventHandler? OnRewardedAdClickedHandler;
		public EventHandler? OnRewardedAdDismissedHandler;
		public EventHandler<RewardedAdFailedToLoadEventArgs>? OnRewardedAdFailedToLoadHandler;
		public EventHandler? OnRewardedAdLeftApplicationHandler;
		public EventHandler? OnRewardedAdLoadedHandler;
		public EventHandler? OnRewardedAdShownHandler;

		/// <summary>
		/// StartCreateInstance runs the Java no-argument constructor, and the base takes ownership
		/// of the returned local reference. FinishCreateInstance completes construction once the
		/// managed peer holds that handle.
		/// </summary>
		public IMediatedRewardedAdapterListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/monetization/ads/mediation/rewarded/MediatedRewardedAdapterListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public void OnAdImpression ()
		{
			var __h = OnAdImpressionHandler;
			if (__h != null)
				__h (sender, new EventArgs ());
		}

		/// <summary>
		/// The reward object from Java reaches handlers wrapped in RewardedEventArgs.
		/// </summary>
		public void OnRewarded (global::Com.Monetization.Ads.Mediation.Rewarded.MediatedReward p0)
		{
			var __h = OnRewardedHandler;
			if (__h != null)
				__h (sender, new RewardedEventArgs (p0));
		}

		public void OnRewardedAdClicked ()
		{
			var __h = OnRewardedAdClickedHandler;
			if (__h != null)
				__h (sender, new EventArgs ());
		}

		public void OnRewardedAdDismissed ()
		{
			var __h = OnRewardedAdDismissedHandler;
			if (__h != null)
				__h (sender, new EventArgs ());
		}

		/// <summary>
		/// The request error from Java reaches handlers wrapped in RewardedAdFailedToLoadEventArgs.
		/// </summary>
		public void OnRewardedAdFailedToLoad (global::Com.Monetization.Ads.Mediation.Base.MediatedAdRequestError p0)
		{
			var __h = OnRewardedAdFailedToLoadHandler;
			if (__h != null)
				__h (sender, new RewardedAdFailedToLoadEventArgs (p0));
		}

		public void OnRewardedAdLeftApplication ()
		{
			var __h = OnRewardedAdLeftApplicationHandler;
			if (__h != null)
				__h (sender, new EventArgs ());
		}

		public void OnRewardedAdLoaded ()
		{
			var __h = OnRewardedAdLoadedHandler;
			if (__h != null)
				__h (sender, new EventArgs ());
		}

		public void OnRewardedAdShown ()
		{
			var __h = OnRewardedAdShownHandler;
			if (__h != null)
				__h (sender, new EventArgs ());
		}

		/// <summary>
		/// Returns true only when every handler field is null; a single attached handler makes it
		/// false.
		/// </summary>
		internal static bool __IsEmpty (IMediatedRewardedAdapterListenerImplementor value)
		{
			return value.OnAdImpressionHandler == null &&
				value.OnRewardedHandler == null &&
				value.OnRewardedAdClickedHandler == null &&
				value.OnRewardedAdDismissedHandler == null &&
				value.OnRewardedAdFailedToLoadHandler == null &&
				value.OnRewardedAdLeftApplicationHandler == null &&
				value.OnRewardedAdLoadedHandler == null &&
				value.OnRewardedAdShownHandler == null;
		}
	}
}
