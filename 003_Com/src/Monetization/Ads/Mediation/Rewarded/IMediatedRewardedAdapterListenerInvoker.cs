/*
 * Wraps a Java object that implements the rewarded-ad listener interface so managed code can call
 * it, and provides the static entry points Java uses to reach a managed implementation of that
 * interface. Outgoing calls go through the public instance methods. Each one looks up its Java
 * method ID on the wrapped object's own class the first time it runs, caches it, and then invokes
 * it on Handle through JNI. Incoming calls arrive at the static n_ methods, which find the managed
 * peer for the Java `this` and forward to the matching interface method. The constructor must run
 * first, because every method-ID lookup uses the class reference it creates, and Dispose releases
 * that reference.
 */
using System;
using Android.Runtime;

namespace Com.Monetization.Ads.Mediation.Rewarded
{
	[global::Android.Runtime.RegisterAttribute ("com/monetization/ads/mediation/rewarded/MediatedRewardedAdapterListener", DoNotGenerateAcw=true)]
	internal class IMediatedRewardedAdapterListenerInvoker : global::Java.Lang.Object, IMediatedRewardedAdapterListener {
		/// <summary>
		/// Binds this invoker to the Java interface name. JniPeerMembers, java_class_ref and
		/// ThresholdType all read from this one static instance, so every invoker shares it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/monetization/ads/mediation/rewarded/MediatedRewardedAdapterListener", typeof (IMediatedRewardedAdapterListenerInvoker));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		static IntPtr java_class_ref {
			// Handle of the interface's Java class. Validate uses it to check that an incoming
			// object implements the interface.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Returns the concrete runtime class of the wrapped object rather than the interface
			// class. This is the same class that every method-ID lookup below is made against.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// JNI global reference to the wrapped object's runtime class, owned by this instance. The
		/// constructor sets it, and Dispose deletes it and resets it to IntPtr.Zero.
		/// </summary>
		IntPtr class_ref;

		public static IMediatedRewardedAdapterListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			// Returns the managed peer for the handle, creating one if needed. The transfer
			// argument says whether the caller hands over ownership of its JNI reference.
			return global::Java.Lang.Object.GetObject<IMediatedRewardedAdapterListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// If the object does not implement the interface, the exception names the object's
			// actual Java class. For example, a handle to a java.lang.String fails with "Unable to
			// convert instance of type 'java.lang.String' to type
			// '…MediatedRewardedAdapterListener'".
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.monetization.ads.mediation.rewarded.MediatedRewardedAdapterListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing the field after deleting the reference means a second Dispose skips the
			// delete instead of freeing the same global reference twice. The class reference is
			// released before base.Dispose lets go of the object handle.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs inside the base-constructor argument, so a handle of the wrong type throws
		/// before the base class takes ownership of it.
		/// </summary>
		public IMediatedRewardedAdapterListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is only valid in the current JNI
			// frame. It is promoted to a global reference so later calls can use it, and the local
			// one is deleted right away so it does not use up the local-reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for the native onAdImpression callback. Keeping it in a static field
		/// means it is built only once and stays reachable while native code may hold it.
		/// </summary>
		static Delegate cb_onAdImpression;
#pragma warning disable 0169
		static Delegate GetOnAdImpressionHandler ()
		{
			// Lazy creation: the first request wraps n_OnAdImpression with
			// JNINativeWrapper.CreateDelegate, and later requests return the same delegate.
			if (cb_onAdImpression == null)
				cb_onAdImpression = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnAdImpression);
			return cb_onAdImpression;
		}

		static void n_OnAdImpression (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the caller's reference to `this` with the JNI frame, so the
			// lookup does not take ownership of it. The call is then dispatched to the managed
			// implementation.
			global::Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListener __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnAdImpression ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache of the Java method ID. IntPtr.Zero means it has not been looked up
		/// yet.
		/// </summary>
		IntPtr id_onAdImpression;
		public void OnAdImpression ()
		{
			// The lookup uses class_ref with the JNI signature "()V" (no arguments, void return).
			// It happens only on the first call. Later calls reuse the cached ID.
			if (id_onAdImpression == IntPtr.Zero)
				id_onAdImpression = JNIEnv.GetMethodID (class_ref, "onAdImpression", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onAdImpression);
		}

		static Delegate cb_onRewarded_Lcom_monetization_ads_mediation_rewarded_MediatedReward_;
#pragma warning disable 0169
		static Delegate GetOnRewarded_Lcom_monetization_ads_mediation_rewarded_MediatedReward_Handler ()
		{
			if (cb_onRewarded_Lcom_monetization_ads_mediation_rewarded_MediatedReward_ == null)
				cb_onRewarded_Lcom_monetization_ads_mediation_rewarded_MediatedReward_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnRewarded_Lcom_monetization_ads_mediation_rewarded_MediatedReward_);
			return cb_onRewarded_Lcom_monetization_ads_mediation_rewarded_MediatedReward_;
		}

		/// <summary>
		/// Entry point for the one-argument callback. Both the listener and the reward argument are
		/// resolved from native handles without taking ownership before forwarding.
		/// </summary>
		static void n_OnRewarded_Lcom_monetization_ads_mediation_rewarded_MediatedReward_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListener __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Monetization.Ads.Mediation.Rewarded.MediatedReward p0 = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Rewarded.MediatedReward> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnRewarded (p0);
		}
#pragma warning restore 0169

		IntPtr id_onRewarded_Lcom_monetization_ads_mediation_rewarded_MediatedReward_;
		public unsafe void OnRewarded (global::Com.Monetization.Ads.Mediation.Rewarded.MediatedReward p0)
		{
			if (id_onRewarded_Lcom_monetization_ads_mediation_rewarded_MediatedReward_ == IntPtr.Zero)
				id_onRewarded_Lcom_monetization_ads_mediation_rewarded_MediatedReward_ = JNIEnv.GetMethodID (class_ref, "onRewarded", "(Lcom/monetization/ads/mediation/rewarded/MediatedReward;)V");
			// The single JNI argument is built in a one-slot stack buffer that lives only for this
			// call. A null reward is sent as IntPtr.Zero, so the Java method receives null.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			// The signature names MediatedReward explicitly, so the Java overload that takes that
			// type is the one invoked.
			JNIEnv.CallVoidMethod (Handle, id_onRewarded_Lcom_monetization_ads_mediation_rewarded_MediatedReward_, __args);
		}

		static Delegate cb_onRewardedAdClicked;
#pragma warning disable 0169
		static Delegate GetOnRewardedAdClickedHandler ()
		{
			if (cb_onRewardedAdClicked == null)
				cb_onRewardedAdClicked = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnRewardedAdClicked);
			return cb_onRewardedAdClicked;
		}

		static void n_OnRewardedAdClicked (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListener __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnRewardedAdClicked ();
		}
#pragma warning restore 0169

		IntPtr id_onRewardedAdClicked;
		public void OnRewardedAdClicked ()
		{
			if (id_onRewardedAdClicked == IntPtr.Zero)
				id_onRewardedAdClicked = JNIEnv.GetMethodID (class_ref, "onRewardedAdClicked", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onRewardedAdClicked);
		}

		static Delegate cb_onRewardedAdDismissed;
#pragma warning disable 0169
		static Delegate GetOnRewardedAdDismissedHandler ()
		{
			if (cb_onRewardedAdDismissed == null)
				cb_onRewardedAdDismissed = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnRewardedAdDismissed);
			return cb_onRewardedAdDismissed;
		}

		static void n_OnRewardedAdDismissed (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListener __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnRewardedAdDismissed ();
		}
#pragma warning restore 0169

		IntPtr id_onRewardedAdDismissed;
		public void OnRewardedAdDismissed ()
		{
			if (id_onRewardedAdDismissed == IntPtr.Zero)
				id_onRewardedAdDismissed = JNIEnv.GetMethodID (class_ref, "onRewardedAdDismissed", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onRewardedAdDismissed);
		}

		static Delegate cb_onRewardedAdFailedToLoad_Lcom_monetization_ads_mediation_base_MediatedAdRequestError_;
#pragma warning disable 0169
		static Delegate GetOnRewardedAdFailedToLoad_Lcom_monetization_ads_mediation_base_MediatedAdRequestError_Handler ()
		{
			if (cb_onRewardedAdFailedToLoad_Lcom_monetization_ads_mediation_base_MediatedAdRequestError_ == null)
				cb_onRewardedAdFailedToLoad_Lcom_monetization_ads_mediation_base_MediatedAdRequestError_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnRewardedAdFailedToLoad_Lcom_monetization_ads_mediation_base_MediatedAdRequestError_);
			return cb_onRewardedAdFailedToLoad_Lcom_monetization_ads_mediation_base_MediatedAdRequestError_;
		}

		/// <summary>
		/// Same pattern as the reward callback, except that the argument is resolved as a
		/// MediatedAdRequestError from the base mediation package.
		/// </summary>
		static void n_OnRewardedAdFailedToLoad_Lcom_monetization_ads_mediation_base_MediatedAdRequestError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListener __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Monetization.Ads.Mediation.Base.MediatedAdRequestError p0 = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Base.MediatedAdRequestError> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnRewardedAdFailedToLoad (p0);
		}
#pragma warning restore 0169

		IntPtr id_onRewardedAdFailedToLoad_Lcom_monetization_ads_mediation_base_MediatedAdRequestError_;
		public unsafe void OnRewardedAdFailedToLoad (global::Com.Monetization.Ads.Mediation.Base.MediatedAdRequestError p0)
		{
			if (id_onRewardedAdFailedToLoad_Lcom_monetization_ads_mediation_base_MediatedAdRequestError_ == IntPtr.Zero)
				id_onRewardedAdFailedToLoad_Lcom_monetization_ads_mediation_base_MediatedAdRequestError_ = JNIEnv.GetMethodID (class_ref, "onRewardedAdFailedToLoad", "(Lcom/monetization/ads/mediation/base/MediatedAdRequestError;)V");
			JValue* __args = stackalloc JValue [1];
			// A null error is passed as IntPtr.Zero, which reaches Java as a null argument.
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			JNIEnv.CallVoidMethod (Handle, id_onRewardedAdFailedToLoad_Lcom_monetization_ads_mediation_base_MediatedAdRequestError_, __args);
		}

		static Delegate cb_onRewardedAdLeftApplication;
#pragma warning disable 0169
		static Delegate GetOnRewardedAdLeftApplicationHandler ()
		{
			if (cb_onRewardedAdLeftApplication == null)
				cb_onRewardedAdLeftApplication = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnRewardedAdLeftApplication);
			return cb_onRewardedAdLeftApplication;
		}

		/// <summary>
		/// Java-to-managed entry point for onRewardedAdLeftApplication. It resolves the peer
		/// without taking ownership and forwards the call.
		/// </summary>
		static void n_OnRewardedAdLeftApplication (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListener __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnRewardedAdLeftApplication ();
		}
#pragma warning restore 0169

		IntPtr id_onRewardedAdLeftApplication;
		public void OnRewardedAdLeftApplication ()
		{
			// First call resolves the method ID against the wrapped object's class. Later calls
			// reuse the cached ID.
			if (id_onRewardedAdLeftApplication == IntPtr.Zero)
				id_onRewardedAdLeftApplication = JNIEnv.GetMethodID (class_ref, "onRewardedAdLeftApplication", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onRewardedAdLeftApplication);
		}

		static Delegate cb_onRewardedAdLoaded;
#pragma warning disable 0169
		static Delegate GetOnRewardedAdLoadedHandler ()
		{
			if (cb_onRewardedAdLoaded == null)
				cb_onRewardedAdLoaded = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnRewardedAdLoaded);
			return cb_onRewardedAdLoaded;
		}

		/// <summary>
		/// Java-to-managed entry point for onRewardedAdLoaded, following the same
		/// resolve-then-forward steps as the other callbacks.
		/// </summary>
		static void n_OnRewardedAdLoaded (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListener __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnRewardedAdLoaded ();
		}
#pragma warning restore 0169

		IntPtr id_onRewardedAdLoaded;
		public void OnRewardedAdLoaded ()
		{
			if (id_onRewardedAdLoaded == IntPtr.Zero)
				id_onRewardedAdLoaded = JNIEnv.GetMethodID (class_ref, "onRewardedAdLoaded", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onRewardedAdLoaded);
		}

		static Delegate cb_onRewardedAdShown;
#pragma warning disable 0169
		static Delegate GetOnRewardedAdShownHandler ()
		{
			if (cb_onRewardedAdShown == null)
				cb_onRewardedAdShown = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnRewardedAdShown);
			return cb_onRewardedAdShown;
		}

		/// <summary>
		/// Java-to-managed entry point for onRewardedAdShown. The peer lookup does not take
		/// ownership of native__this.
		/// </summary>
		static void n_OnRewardedAdShown (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListener __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Rewarded.IMediatedRewardedAdapterListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnRewardedAdShown ();
		}
#pragma warning restore 0169

		IntPtr id_onRewardedAdShown;
		public void OnRewardedAdShown ()
		{
			// Resolves "()V" on class_ref only once per invoker instance. After that, every call
			// goes straight to CallVoidMethod on Handle.
			if (id_onRewardedAdShown == IntPtr.Zero)
				id_onRewardedAdShown = JNIEnv.GetMethodID (class_ref, "onRewardedAdShown", "()V");
			JNIEnv.CallVoidMethod (Handle, id_onRewardedAdShown);
		}

	}
}
