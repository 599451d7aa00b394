/*
 * Lets .NET code hold and call a Java object that implements the bidder-token loader interface,
 * and lets Java call a .NET implementation through the same method. The constructor checks the
 * handle against the interface. It then keeps a global reference to the object's own class, which
 * LoadBidderToken uses to look up and cache its method ID and which Dispose releases. Outbound
 * calls turn the context, map and listener into JNI arguments. Inbound calls arrive at
 * n_LoadBidderToken, which rebuilds managed peers from the raw handles and dispatches to the
 * managed implementation.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;
using Java.Interop;
using Android.Content;

namespace Com.Yandex.Mobile.Ads.Mediation.Base {
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/mediation/base/MediatedBidderTokenLoader", DoNotGenerateAcw=true)]
	internal class IMediatedBidderTokenLoaderInvoker : global::Java.Lang.Object, global::Com.Yandex.Mobile.Ads.Mediation.Base.IMediatedBidderTokenLoader {

		/// <summary>
		/// Peer member table keyed to the Java interface name; java_class_ref below is that
		/// interface's class, not the concrete class of any instance.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/yandex/mobile/ads/mediation/base/MediatedBidderTokenLoader", typeof (IMediatedBidderTokenLoaderInvoker));

		static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete Java class, set in the constructor and
		/// released in Dispose; IntPtr.Zero means it has been released.
		/// </summary>
		IntPtr class_ref;

		public static global::Com.Yandex.Mobile.Ads.Mediation.Base.IMediatedBidderTokenLoader? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Mediation.Base.IMediatedBidderTokenLoader> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs inside the base-constructor argument, so a handle of the wrong Java type is
			// rejected before any peer is bound to it.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ($"Unable to convert instance of type '{JNIEnv.GetClassNameFromInstance (handle)}' to type 'com.yandex.mobile.ads.mediation.base.MediatedBidderTokenLoader'.");
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroing after the delete keeps a second Dispose from deleting the same global
			// reference again.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IMediatedBidderTokenLoaderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that dies with the current JNI frame, so it
			// is promoted to a global one and the local is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_loadBidderToken_Landroid_content_Context_Ljava_util_Map_Lcom_yandex_mobile_ads_mediation_base_MediatedBidderTokenLoadListener_;

#pragma warning disable 0169
		/// <summary>
		/// Creates the JNI-callable delegate for n_LoadBidderToken on the first request and reuses
		/// it from the static field afterwards.
		/// </summary>
		static Delegate GetLoadBidderToken_Landroid_content_Context_Ljava_util_Map_Lcom_yandex_mobile_ads_mediation_base_MediatedBidderTokenLoadListener_Handler ()
		{
			if (cb_loadBidderToken_Landroid_content_Context_Ljava_util_Map_Lcom_yandex_mobile_ads_mediation_base_MediatedBidderTokenLoadListener_ == null)
				cb_loadBidderToken_Landroid_content_Context_Ljava_util_Map_Lcom_yandex_mobile_ads_mediation_base_MediatedBidderTokenLoadListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_LoadBidderToken_Landroid_content_Context_Ljava_util_Map_Lcom_yandex_mobile_ads_mediation_base_MediatedBidderTokenLoadListener_);
			return cb_loadBidderToken_Landroid_content_Context_Ljava_util_Map_Lcom_yandex_mobile_ads_mediation_base_MediatedBidderTokenLoadListener_;
		}

		static void n_LoadBidderToken_Landroid_content_Context_Ljava_util_Map_Lcom_yandex_mobile_ads_mediation_base_MediatedBidderTokenLoadListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			// DoNotTransfer because the caller owns these local references and the wrappers must
			// not delete them; the null-forgiving operators pass a Java null straight through to
			// the managed implementation.
			global::Com.Yandex.Mobile.Ads.Mediation.Base.IMediatedBidderTokenLoader __this = global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Mediation.Base.IMediatedBidderTokenLoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming java.util.Map as an IDictionary<string, string> view.
			global::System.Collections.Generic.IDictionary<string, string>? p1 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Yandex.Mobile.Ads.Mediation.Base.IMediatedBidderTokenLoadListener? p2 = global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Mediation.Base.IMediatedBidderTokenLoadListener> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.LoadBidderToken (p0!, p1!, p2!);
		}
#pragma warning restore 0169

		IntPtr id_loadBidderToken_Landroid_content_Context_Ljava_util_Map_Lcom_yandex_mobile_ads_mediation_base_MediatedBidderTokenLoadListener_;
		public unsafe void LoadBidderToken (global::Android.Content.Context? p0, global::System.Collections.Generic.IDictionary<string, string>? p1, global::Com.Yandex.Mobile.Ads.Mediation.Base.IMediatedBidderTokenLoadListener? p2)
		{
			// The method ID is looked up on this instance's own class on the first call and cached
			// in this instance field.
			if (id_loadBidderToken_Landroid_content_Context_Ljava_util_Map_Lcom_yandex_mobile_ads_mediation_base_MediatedBidderTokenLoadListener_ == IntPtr.Zero)
				id_loadBidderToken_Landroid_content_Context_Ljava_util_Map_Lcom_yandex_mobile_ads_mediation_base_MediatedBidderTokenLoadListener_ = JNIEnv.GetMethodID (class_ref, "loadBidderToken", "(Landroid/content/Context;Ljava/util/Map;Lcom/yandex/mobile/ads/mediation/base/MediatedBidderTokenLoadListener;)V");
			// The dictionary is copied into a new local Java map reference, which this method
			// deletes after the call; the context and listener reuse their existing handles, with
			// null sent as a zero handle.
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p1);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_loadBidderToken_Landroid_content_Context_Ljava_util_Map_Lcom_yandex_mobile_ads_mediation_base_MediatedBidderTokenLoadListener_, __args);
			JNIEnv.DeleteLocalRef (native_p1);
		}
	}
}
