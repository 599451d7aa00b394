/*
 * Wraps a Java object that implements the MediatedNativeAd interface so managed code can call it
 * through JNI, and lets Java call a managed implementation through static callback entry points.
 * The constructor first checks that the handle is an instance of the Java interface, then keeps a
 * global reference to that object's own runtime class. Each outgoing member looks up its JNI
 * method ID against that class on first use and caches it in an instance field. Incoming calls go
 * through the static n_ methods, whose delegates are created once and kept in static fields; each
 * resolves the managed peer without taking ownership of the handle and forwards the call to it.
 * Dispose releases the class reference before the base disposal runs.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

using Android.Runtime;
using Java.Interop;

namespace Com.Monetization.Ads.Mediation.Nativeads {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.monetization.ads.mediation.nativeads']/interface[@name='MediatedNativeAd']"
	[global::Android.Runtime.Register ("com/monetization/ads/mediation/nativeads/MediatedNativeAd", DoNotGenerateAcw=true)]
	internal class IMediatedNativeAdInvoker : global::Java.Lang.Object, global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAd {
		/// <summary>
		/// Global reference to the concrete Java class of the wrapped instance, not to the
		/// interface. It is created in the constructor and released in Dispose, and every method ID
		/// below is looked up against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Class reference of the Java interface itself, read from the shared peer members; in this
		/// class only Validate uses it, for the instance check.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Returns the runtime class of this instance rather than the interface class, matching
			// what the method lookups use.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// The managed type registered in _members, which is this invoker class.
			get { return _members.ManagedPeerType; }
		}

		public static global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAd? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAd> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the constructor initializer, before the base constructor, so a handle of the
		/// wrong Java type throws InvalidCastException before any peer is set up. The message names
		/// the object's actual Java class and the expected interface.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.monetization.ads.mediation.nativeads.MediatedNativeAd"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the class reference at most once: the field is zeroed right after, so a
			// second Dispose skips the delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs before the base constructor takes the handle with the given ownership.
		/// </summary>
		public IMediatedNativeAdInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which JNI keeps valid only within the
			// current native frame. It is promoted to a global reference so later calls can use
			// it, and the local one is then deleted.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_getMediatedNativeAdAssets;
#pragma warning disable 0169
		/// <summary>
		/// Returns the JNI-callable delegate for getMediatedNativeAdAssets, building it with
		/// JNINativeWrapper.CreateDelegate on the first request and reusing it afterwards.
		/// </summary>
		static Delegate GetGetMediatedNativeAdAssetsHandler ()
		{
			if (cb_getMediatedNativeAdAssets is null)
				cb_getMediatedNativeAdAssets = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetMediatedNativeAdAssets));
			return cb_getMediatedNativeAdAssets;
		}

		/// <summary>
		/// Java-to-managed entry point. It finds the managed peer for native__this with
		/// DoNotTransfer, because the reference belongs to the Java caller. It then reads the
		/// property and returns a new local JNI handle that Java receives as the method result.
		/// </summary>
		static IntPtr n_GetMediatedNativeAdAssets (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAd __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAd> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.MediatedNativeAdAssets);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache of the method ID; zero means it has not been resolved yet.
		/// </summary>
		IntPtr id_getMediatedNativeAdAssets;
		public unsafe global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets? MediatedNativeAdAssets {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.nativeads']/interface[@name='MediatedNativeAd']/method[@name='getMediatedNativeAdAssets' and count(parameter)=0]"
			get {
				// The signature means no parameters and a MediatedNativeAdAssets return value.
				if (id_getMediatedNativeAdAssets == IntPtr.Zero)
					id_getMediatedNativeAdAssets = JNIEnv.GetMethodID (class_ref, "getMediatedNativeAdAssets", "()Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets;");
				// The local reference returned by CallObjectMethod is passed with
				// TransferLocalRef, so the resulting wrapper owns it and the caller must not
				// delete it.
				return global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets> (JNIEnv.CallObjectMethod (this.Handle, id_getMediatedNativeAdAssets), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_bindNativeAd_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAdViewProvider_;
#pragma warning disable 0169
		static Delegate GetBindNativeAd_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAdViewProvider_Handler ()
		{
			if (cb_bindNativeAd_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAdViewProvider_ is null)
				cb_bindNativeAd_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAdViewProvider_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_BindNativeAd_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAdViewProvider_));
			return cb_bindNativeAd_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAdViewProvider_;
		}

		/// <summary>
		/// Both the receiver and the argument are resolved with DoNotTransfer, since Java owns
		/// those references for the duration of the call. p0 is declared nullable and is forwarded
		/// as it is.
		/// </summary>
		static void n_BindNativeAd_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAdViewProvider_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAd __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAd> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider? p0 = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.BindNativeAd (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache of the bindNativeAd method ID, resolved on the first call.
		/// </summary>
		IntPtr id_bindNativeAd_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAdViewProvider_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.nativeads']/interface[@name='MediatedNativeAd']/method[@name='bindNativeAd' and count(parameter)=1 and parameter[1][@type='com.monetization.ads.mediation.nativeads.MediatedNativeAdViewProvider']]"
		public unsafe void BindNativeAd (global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider? p0)
		{
			if (id_bindNativeAd_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAdViewProvider_ == IntPtr.Zero)
				id_bindNativeAd_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAdViewProvider_ = JNIEnv.GetMethodID (class_ref, "bindNativeAd", "(Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdViewProvider;)V");
			// A one-element argument array on the stack; JValue carries the provider's Java
			// handle, matching the single object parameter and void return in the signature.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (this.Handle, id_bindNativeAd_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAdViewProvider_, __args);
		}

		static Delegate? cb_destroy;
#pragma warning disable 0169
		static Delegate GetDestroyHandler ()
		{
			if (cb_destroy is null)
				cb_destroy = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_Destroy));
			return cb_destroy;
		}

		/// <summary>
		/// Forwards a Java destroy call to the managed implementation resolved from native__this.
		/// </summary>
		static void n_Destroy (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAd __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAd> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Destroy ();
		}
#pragma warning restore 0169

		IntPtr id_destroy;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.nativeads']/interface[@name='MediatedNativeAd']/method[@name='destroy' and count(parameter)=0]"
		public void Destroy ()
		{
			// Resolved on the first call; the signature means no parameters and no return value.
			if (id_destroy == IntPtr.Zero)
				id_destroy = JNIEnv.GetMethodID (class_ref, "destroy", "()V");
			JNIEnv.CallVoidMethod (this.Handle, id_destroy);
		}

		static Delegate? cb_unbindNativeAd_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAdViewProvider_;
#pragma warning disable 0169
		static Delegate GetUnbindNativeAd_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAdViewProvider_Handler ()
		{
			if (cb_unbindNativeAd_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAdViewProvider_ is null)
				cb_unbindNativeAd_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAdViewProvider_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_UnbindNativeAd_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAdViewProvider_));
			return cb_unbindNativeAd_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAdViewProvider_;
		}

		/// <summary>
		/// Same path as the bind callback: resolve receiver and provider without ownership, then
		/// forward to UnbindNativeAd.
		/// </summary>
		static void n_UnbindNativeAd_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAdViewProvider_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAd __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAd> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider? p0 = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.UnbindNativeAd (p0);
		}
#pragma warning restore 0169

		IntPtr id_unbindNativeAd_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAdViewProvider_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.nativeads']/interface[@name='MediatedNativeAd']/method[@name='unbindNativeAd' and count(parameter)=1 and parameter[1][@type='com.monetization.ads.mediation.nativeads.MediatedNativeAdViewProvider']]"
		public unsafe void UnbindNativeAd (global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider? p0)
		{
			// Same lookup-once pattern as BindNativeAd, with the same one-object, void-return
			// signature.
			if (id_unbindNativeAd_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAdViewProvider_ == IntPtr.Zero)
				id_unbindNativeAd_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAdViewProvider_ = JNIEnv.GetMethodID (class_ref, "unbindNativeAd", "(Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdViewProvider;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (this.Handle, id_unbindNativeAd_Lcom_monetization_ads_mediation_nativeads_MediatedNativeAdViewProvider_, __args);
		}
		/// <summary>
		/// Peer members keyed by the Java interface name. They supply java_class_ref,
		/// JniPeerMembers and ThresholdType.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/monetization/ads/mediation/nativeads/MediatedNativeAd", typeof (IMediatedNativeAdInvoker));
	}
}
