/*
 * Lets managed code call a Java object that implements the bidder token load listener interface as
 * an IMediatedBidderTokenLoadListener, and routes Java calls into managed listeners. The
 * constructor checks the handle's Java type, then keeps a global reference to the object's
 * concrete class. Each outgoing call resolves its method ID against that class on first use,
 * caches it per instance, and passes a temporary Java string. The static n_ methods run the other
 * way: they find the managed object for a Java this and invoke the interface method. Dispose
 * releases the class reference.
 */
using System;
using Android.Runtime;

namespace Com.Yandex.Mobile.Ads.Mediation.Base {

	/// <java-name>com/yandex/mobile/ads/mediation/base/MediatedBidderTokenLoadListener</java-name>
	[global::Android.Runtime.RegisterAttribute ("com/yandex/mobile/ads/mediation/base/MediatedBidderTokenLoadListener", DoNotGenerateAcw=true)]
	internal class IMediatedBidderTokenLoadListenerInvoker : global::Java.Lang.Object, IMediatedBidderTokenLoadListener {

		/// <summary>
		/// Used for the interface class checked in Validate and for ThresholdType; method IDs are
		/// resolved against class_ref instead.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/yandex/mobile/ads/mediation/base/MediatedBidderTokenLoadListener", typeof (IMediatedBidderTokenLoadListenerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			// Points at the object's concrete Java class held in class_ref rather than the
			// interface class.
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static new IMediatedBidderTokenLoadListener GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			// Returns the handle as a managed IMediatedBidderTokenLoadListener; transfer decides
			// who owns the reference.
			return global::Java.Lang.Object.GetObject<IMediatedBidderTokenLoadListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor binds the handle. A wrong Java type therefore
			// throws InvalidCastException, naming the actual class and the expected interface,
			// before any wrapper is bound.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.yandex.mobile.ads.mediation.base.MediatedBidderTokenLoadListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Frees the global class reference once and zeroes it, so a repeated Dispose does not
			// delete it twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IMediatedBidderTokenLoadListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference. It is promoted to a global one so it
			// outlives this call, and then the local one is released.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onBidderTokenFailedToLoad_Ljava_lang_String_;
		static Delegate GetOnBidderTokenFailedToLoad_Ljava_lang_String_Handler ()
		{
			// The delegate is built once and kept in a static field, which stops it from being
			// collected while Java can still call it.
			if (cb_onBidderTokenFailedToLoad_Ljava_lang_String_ == null)
				cb_onBidderTokenFailedToLoad_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnBidderTokenFailedToLoad_Ljava_lang_String_);
			return cb_onBidderTokenFailedToLoad_Ljava_lang_String_;
		}

		static void n_OnBidderTokenFailedToLoad_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Java owns both references here, so DoNotTransfer leaves them untouched. A null Java
			// string reaches the managed method as null.
			IMediatedBidderTokenLoadListener __this = global::Java.Lang.Object.GetObject<IMediatedBidderTokenLoadListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnBidderTokenFailedToLoad (p0!);
		}

		IntPtr id_onBidderTokenFailedToLoad_Ljava_lang_String_;
		public unsafe void OnBidderTokenFailedToLoad (string? p0)
		{
			// The method ID is looked up against class_ref on the first call and reused by later
			// calls on this instance.
			if (id_onBidderTokenFailedToLoad_Ljava_lang_String_ == IntPtr.Zero)
				id_onBidderTokenFailedToLoad_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onBidderTokenFailedToLoad", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (Handle, id_onBidderTokenFailedToLoad_Ljava_lang_String_, __args);
			// Frees the temporary Java string once the call returns.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static Delegate cb_onBidderTokenLoaded_Ljava_lang_String_;
		static Delegate GetOnBidderTokenLoaded_Ljava_lang_String_Handler ()
		{
			if (cb_onBidderTokenLoaded_Ljava_lang_String_ == null)
				cb_onBidderTokenLoaded_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnBidderTokenLoaded_Ljava_lang_String_);
			return cb_onBidderTokenLoaded_Ljava_lang_String_;
		}

		static void n_OnBidderTokenLoaded_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Same path as the failed-load callback, ending in OnBidderTokenLoaded.
			IMediatedBidderTokenLoadListener __this = global::Java.Lang.Object.GetObject<IMediatedBidderTokenLoadListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnBidderTokenLoaded (p0!);
		}

		IntPtr id_onBidderTokenLoaded_Ljava_lang_String_;
		public unsafe void OnBidderTokenLoaded (string? p0)
		{
			// Lazily cached per instance, as in OnBidderTokenFailedToLoad.
			if (id_onBidderTokenLoaded_Ljava_lang_String_ == IntPtr.Zero)
				id_onBidderTokenLoaded_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onBidderTokenLoaded", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (Handle, id_onBidderTokenLoaded_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

	}
}
