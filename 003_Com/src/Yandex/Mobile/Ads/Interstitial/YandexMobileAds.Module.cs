/*
 * Lets managed code call Java interstitial-ad objects through JNI, and lets managed objects
 * receive their listener callbacks. Each of the three Java interfaces has an internal invoker
 * class. Its public members resolve a Java method ID on first use against the wrapped object's
 * runtime class, then call it through JNIEnv. Its static n_ methods run when Java calls a managed
 * implementation: they unwrap the JNI handles and forward to the managed interface method. The
 * event-listener interface also has an implementor backed by its own Java object, which turns each
 * callback into an EventHandler call with a fixed sender.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Interstitial {
	// --------------------------------- IInterstitialAd -----------------------------------

	[global::Android.Runtime.Register ("com/yandex/mobile/ads/interstitial/InterstitialAd", DoNotGenerateAcw=true)]
	public interface IInterstitialAd : Com.Yandex.Mobile.Ads.Common.IAd {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.interstitial']/interface[@name='InterstitialAd']/method[@name='getInfo' and count(parameter)=0]"
		Com.Yandex.Mobile.Ads.Common.AdInfo? Info {
			// The third Register string names the invoker's static handler method and its
			// assembly, which the runtime looks up by name. Renaming GetGetInfoHandler without
			// updating this string cuts the Java-to-managed path for getInfo.
			[Register ("getInfo", "()Lcom/yandex/mobile/ads/common/AdInfo;", "GetGetInfoHandler:Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdInvoker, YandexMobileAds")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.interstitial']/interface[@name='InterstitialAd']/method[@name='setAdEventListener' and count(parameter)=1 and parameter[1][@type='com.yandex.mobile.ads.interstitial.InterstitialAdEventListener']]"
		[Register ("setAdEventListener", "(Lcom/yandex/mobile/ads/interstitial/InterstitialAdEventListener;)V", "GetSetAdEventListener_Lcom_yandex_mobile_ads_interstitial_InterstitialAdEventListener_Handler:Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdInvoker, YandexMobileAds")]
		void SetAdEventListener (Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.interstitial']/interface[@name='InterstitialAd']/method[@name='show' and count(parameter)=1 and parameter[1][@type='android.app.Activity']]"
		[Register ("show", "(Landroid/app/Activity;)V", "GetShow_Landroid_app_Activity_Handler:Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdInvoker, YandexMobileAds")]
		void Show (global::Android.App.Activity? p0);

	}

	/// <summary>
	/// Wraps a JNI handle to a Java object that implements the interface and forwards every
	/// interface member to that object through JNIEnv. DoNotGenerateAcw stops a Java wrapper class
	/// from being emitted for it, since the Java type already exists.
	/// </summary>
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/interstitial/InterstitialAd", DoNotGenerateAcw=true)]
	internal class IInterstitialAdInvoker : global::Java.Lang.Object, IInterstitialAd {

		/// <summary>
		/// Global reference to the wrapped object's concrete Java class. It is created in the
		/// constructor and released in Dispose. Method IDs are looked up on it, so they belong to
		/// the concrete class rather than the interface.
		/// </summary>
		nint class_ref;

		/// <summary>
		/// Holds the delegate handed to the runtime for getInfo. Keeping it in a static field
		/// reuses one delegate for every request and keeps it reachable while native code holds it.
		/// </summary>
		static Delegate? cb_getInfo;
#pragma warning disable 0169
		static Delegate GetGetInfoHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps n_GetInfo with the runtime's exception
			// marshaling, so a managed exception does not pass raw through native frames.
			if (cb_getInfo == null)
				cb_getInfo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetInfo);
			return cb_getInfo;
		}

		/// <summary>
		/// Runs when Java calls getInfo on an object whose implementation is managed. native__this
		/// is the receiver, and the result is returned as a JNI handle.
		/// </summary>
		static global::System.IntPtr n_GetInfo (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			// DoNotTransfer because the receiver reference belongs to the JNI caller; the wrapper
			// must not delete it.
			global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAd __this = global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAd> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle returns a new local reference for the AdInfo, or a zero handle when
			// Info is null, which Java reads as null.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Info);
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero until the first Info read. It is an instance field because it is resolved on this
		/// instance's class_ref.
		/// </summary>
		nint id_getInfo;
		public unsafe global::Com.Yandex.Mobile.Ads.Common.AdInfo? Info {
			get {
				if (id_getInfo == IntPtr.Zero)
					id_getInfo = JNIEnv.GetMethodID (class_ref, "getInfo", "()Lcom/yandex/mobile/ads/common/AdInfo;");

			// CallObjectMethod returns a local reference, and TransferLocalRef gives the wrapper
			// ownership of it, so no separate DeleteLocalRef is needed. A null Java result yields
			// null.
			return global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Common.AdInfo> (JNIEnv.CallObjectMethod (Handle, id_getInfo), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate cache for the Java-to-managed setAdEventListener path, filled once on first
		/// request like cb_getInfo.
		/// </summary>
		static Delegate? cb_setAdEventListener_Lcom_yandex_mobile_ads_interstitial_InterstitialAdEventListener_;
#pragma warning disable 0169
		static Delegate GetSetAdEventListener_Lcom_yandex_mobile_ads_interstitial_InterstitialAdEventListener_Handler ()
		{
			if (cb_setAdEventListener_Lcom_yandex_mobile_ads_interstitial_InterstitialAdEventListener_ == null)
				cb_setAdEventListener_Lcom_yandex_mobile_ads_interstitial_InterstitialAdEventListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAdEventListener_Lcom_yandex_mobile_ads_interstitial_InterstitialAdEventListener_);
			return cb_setAdEventListener_Lcom_yandex_mobile_ads_interstitial_InterstitialAdEventListener_;
		}

		/// <summary>
		/// Both the receiver and listener handles are borrowed from the JNI caller, so each is
		/// unwrapped with DoNotTransfer.
		/// </summary>
		static void n_SetAdEventListener_Lcom_yandex_mobile_ads_interstitial_InterstitialAdEventListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAd __this = global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAd> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The trailing ! only silences the nullable warning. A null Java listener still
			// arrives as null and is passed on unchanged.
			global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.SetAdEventListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setAdEventListener, resolved lazily on the first call and reused
		/// afterwards.
		/// </summary>
		nint id_setAdEventListener_Lcom_yandex_mobile_ads_interstitial_InterstitialAdEventListener_;
		public unsafe void SetAdEventListener (global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener? p0)
		{
			if (id_setAdEventListener_Lcom_yandex_mobile_ads_interstitial_InterstitialAdEventListener_ == IntPtr.Zero)
				id_setAdEventListener_Lcom_yandex_mobile_ads_interstitial_InterstitialAdEventListener_ = JNIEnv.GetMethodID (class_ref, "setAdEventListener", "(Lcom/yandex/mobile/ads/interstitial/InterstitialAdEventListener;)V");
			// A one-slot argument array on the stack. It only has to live for this call, which is
			// all CallVoidMethod needs.
			JValue* __args = stackalloc JValue [1];
			// A null listener is sent as a zero handle, which Java receives as null; otherwise the
			// listener's JNI handle is passed without transferring ownership.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_setAdEventListener_Lcom_yandex_mobile_ads_interstitial_InterstitialAdEventListener_, __args);
		}

		/// <summary>
		/// Delegate cache for the Java-to-managed show path.
		/// </summary>
		static Delegate? cb_show_Landroid_app_Activity_;
#pragma warning disable 0169
		static Delegate GetShow_Landroid_app_Activity_Handler ()
		{
			if (cb_show_Landroid_app_Activity_ == null)
				cb_show_Landroid_app_Activity_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Show_Landroid_app_Activity_);
			return cb_show_Landroid_app_Activity_;
		}

		/// <summary>
		/// Unwraps the receiver and the Activity handle as borrowed references, then calls the
		/// managed Show.
		/// </summary>
		static void n_Show_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAd __this = global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAd> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.App.Activity? p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.Show (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for show, resolved on the first Show call.
		/// </summary>
		nint id_show_Landroid_app_Activity_;
		public unsafe void Show (global::Android.App.Activity? p0)
		{
			if (id_show_Landroid_app_Activity_ == IntPtr.Zero)
				id_show_Landroid_app_Activity_ = JNIEnv.GetMethodID (class_ref, "show", "(Landroid/app/Activity;)V");
			// The Activity is marshaled the same way as the listener in SetAdEventListener: a null
			// Activity is sent as a zero handle.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_show_Landroid_app_Activity_, __args);
		}

		/// <summary>
		/// Describes the Java interface and this invoker type. java_class_ref, JniPeerMembers and
		/// ThresholdType all read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/yandex/mobile/ads/interstitial/InterstitialAd", typeof (IInterstitialAdInvoker));

		/// <summary>
		/// Returns the managed wrapper for handle, typed as the interface; transfer says whether
		/// the caller's reference is handed over.
		/// </summary>
		public static new global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAd? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAd> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor stores the handle, so a handle that is not an instance
		/// of the Java interface never gets a wrapper.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// The exception text names the instance's actual Java class next to the expected
			// interface, which makes a wrong handle easy to spot.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.yandex.mobile.ads.interstitial.InterstitialAd"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference before base disposal. Zeroing it afterwards keeps a
		/// second Dispose from deleting the same reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs as part of the base-constructor argument, so an invalid handle throws
		/// before any class reference is created.
		/// </summary>
		public IInterstitialAdInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. It is promoted to a global one so later calls from other frames can use it,
			// and the local is then freed so it does not take up a local-reference slot.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// JNI class of the interface itself. In this class only Validate reads it, for the
		/// instance check.
		/// </summary>
		static nint java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the shared descriptor, so base-class JNI helpers resolve members against the
			// interface type.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override nint ThresholdClass {
			// The threshold class is the wrapped object's own class, taken from class_ref.
			get { return this.class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// Paired with ThresholdClass: the managed type registered in _members for the
			// interface.
			get { return _members.ManagedPeerType; }
		}
	}

	// --------------------------------- IInterstitialAdLoadListener -----------------------------------

	public class AdFailedToLoadEventArgs : global::System.EventArgs
	{

		/// <summary>
		/// Holds the AdRequestError passed to onAdFailedToLoad, stored as given, null included.
		/// </summary>
		public AdFailedToLoadEventArgs (global::Com.Yandex.Mobile.Ads.Common.AdRequestError p0)
		{
			this.p0 = p0;
		}

		public global::Com.Yandex.Mobile.Ads.Common.AdRequestError P0 {
			get { return this.p0; }
		}

		global::Com.Yandex.Mobile.Ads.Common.AdRequestError p0;
	}

	public class AdLoadedEventArgs : global::System.EventArgs
	{

		/// <summary>
		/// Holds the loaded ad passed to onAdLoaded, stored as given.
		/// </summary>
		public AdLoadedEventArgs (global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAd p0)
		{
			this.p0 = p0;
		}

		public global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAd P0 {
			get { return this.p0; }
		}

		global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAd p0;
	}

	/// <summary>
	/// Callback contract for an ad load attempt, with one method for a failed load and one for a
	/// loaded ad.
	/// </summary>
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/interstitial/InterstitialAdLoadListener", DoNotGenerateAcw=true)]
	public interface IInterstitialAdLoadListener : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.interstitial']/interface[@name='InterstitialAdLoadListener']/method[@name='onAdFailedToLoad' and count(parameter)=1 and parameter[1][@type='com.yandex.mobile.ads.common.AdRequestError']]"
		[Register ("onAdFailedToLoad", "(Lcom/yandex/mobile/ads/common/AdRequestError;)V", "GetOnAdFailedToLoad_Lcom_yandex_mobile_ads_common_AdRequestError_Handler:Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdLoadListenerInvoker, YandexMobileAds")]
		void OnAdFailedToLoad (Com.Yandex.Mobile.Ads.Common.AdRequestError p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.interstitial']/interface[@name='InterstitialAdLoadListener']/method[@name='onAdLoaded' and count(parameter)=1 and parameter[1][@type='com.yandex.mobile.ads.interstitial.InterstitialAd']]"
		[Register ("onAdLoaded", "(Lcom/yandex/mobile/ads/interstitial/InterstitialAd;)V", "GetOnAdLoaded_Lcom_yandex_mobile_ads_interstitial_InterstitialAd_Handler:Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdLoadListenerInvoker, YandexMobileAds")]
		void OnAdLoaded (Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAd p0);

	}

	/// <summary>
	/// Same forwarding pattern as IInterstitialAdInvoker, applied to the two load-listener
	/// callbacks.
	/// </summary>
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/interstitial/InterstitialAdLoadListener", DoNotGenerateAcw=true)]
	internal class IInterstitialAdLoadListenerInvoker : global::Java.Lang.Object, IInterstitialAdLoadListener {

		/// <summary>
		/// Global reference to the concrete listener class, owned by this invoker until Dispose.
		/// </summary>
		nint class_ref;

		static Delegate? cb_onAdFailedToLoad_Lcom_yandex_mobile_ads_common_AdRequestError_;
#pragma warning disable 0169
		static Delegate GetOnAdFailedToLoad_Lcom_yandex_mobile_ads_common_AdRequestError_Handler ()
		{
			if (cb_onAdFailedToLoad_Lcom_yandex_mobile_ads_common_AdRequestError_ == null)
				cb_onAdFailedToLoad_Lcom_yandex_mobile_ads_common_AdRequestError_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnAdFailedToLoad_Lcom_yandex_mobile_ads_common_AdRequestError_);
			return cb_onAdFailedToLoad_Lcom_yandex_mobile_ads_common_AdRequestError_;
		}

		/// <summary>
		/// Runs when Java reports a load failure to a managed listener. The error handle is
		/// borrowed, so DoNotTransfer keeps the wrapper from releasing it.
		/// </summary>
		static void n_OnAdFailedToLoad_Lcom_yandex_mobile_ads_common_AdRequestError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdLoadListener __this = global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdLoadListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Yandex.Mobile.Ads.Common.AdRequestError? p0 = global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Common.AdRequestError> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnAdFailedToLoad (p0);
		}
#pragma warning restore 0169

		nint id_onAdFailedToLoad_Lcom_yandex_mobile_ads_common_AdRequestError_;
		/// <summary>
		/// Calls onAdFailedToLoad on the wrapped Java listener; the method ID is looked up on the
		/// first call only.
		/// </summary>
		public unsafe void OnAdFailedToLoad (global::Com.Yandex.Mobile.Ads.Common.AdRequestError p0)
		{
			if (id_onAdFailedToLoad_Lcom_yandex_mobile_ads_common_AdRequestError_ == IntPtr.Zero)
				id_onAdFailedToLoad_Lcom_yandex_mobile_ads_common_AdRequestError_ = JNIEnv.GetMethodID (class_ref, "onAdFailedToLoad", "(Lcom/yandex/mobile/ads/common/AdRequestError;)V");
			JValue* __args = stackalloc JValue [1];
			// AdRequestError is a class type, so its Handle is read without the cast used for
			// interface-typed arguments. Null still goes out as a zero handle.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : p0.Handle);
			JNIEnv.CallVoidMethod  (Handle, id_onAdFailedToLoad_Lcom_yandex_mobile_ads_common_AdRequestError_, __args);
		}

		static Delegate? cb_onAdLoaded_Lcom_yandex_mobile_ads_interstitial_InterstitialAd_;
#pragma warning disable 0169
		static Delegate GetOnAdLoaded_Lcom_yandex_mobile_ads_interstitial_InterstitialAd_Handler ()
		{
			if (cb_onAdLoaded_Lcom_yandex_mobile_ads_interstitial_InterstitialAd_ == null)
				cb_onAdLoaded_Lcom_yandex_mobile_ads_interstitial_InterstitialAd_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnAdLoaded_Lcom_yandex_mobile_ads_interstitial_InterstitialAd_);
			return cb_onAdLoaded_Lcom_yandex_mobile_ads_interstitial_InterstitialAd_;
		}

		/// <summary>
		/// Runs when Java reports a loaded ad to a managed listener. The ad handle becomes an
		/// IInterstitialAd wrapper without taking ownership.
		/// </summary>
		static void n_OnAdLoaded_Lcom_yandex_mobile_ads_interstitial_InterstitialAd_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdLoadListener __this = global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdLoadListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAd? p0 = global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAd> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnAdLoaded (p0);
		}
#pragma warning restore 0169

		nint id_onAdLoaded_Lcom_yandex_mobile_ads_interstitial_InterstitialAd_;
		/// <summary>
		/// Sends an ad object to the wrapped Java listener's onAdLoaded, resolving the method ID on
		/// first use.
		/// </summary>
		public unsafe void OnAdLoaded (global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAd p0)
		{
			if (id_onAdLoaded_Lcom_yandex_mobile_ads_interstitial_InterstitialAd_ == IntPtr.Zero)
				id_onAdLoaded_Lcom_yandex_mobile_ads_interstitial_InterstitialAd_ = JNIEnv.GetMethodID (class_ref, "onAdLoaded", "(Lcom/yandex/mobile/ads/interstitial/InterstitialAd;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_onAdLoaded_Lcom_yandex_mobile_ads_interstitial_InterstitialAd_, __args);
		}

		/// <summary>
		/// Descriptor for the load-listener interface, read by the same members as in the ad
		/// invoker.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/yandex/mobile/ads/interstitial/InterstitialAdLoadListener", typeof (IInterstitialAdLoadListenerInvoker));

		public static new global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdLoadListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdLoadListener> (handle, transfer);
		}

		/// <summary>
		/// Rejects handles whose object does not implement the Java load-listener interface, before
		/// any wrapper state exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.yandex.mobile.ads.interstitial.InterstitialAdLoadListener"));
			return handle;
		}

		/// <summary>
		/// Same release order as the ad invoker: the global class reference goes first, then base
		/// disposal.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validates the handle, then keeps a global reference to the object's class, because the
		/// local one from GetObjectClass would not outlive this frame.
		/// </summary>
		public IInterstitialAdLoadListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static nint java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override nint ThresholdClass {
			get { return this.class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	}

	// --------------------------------- IInterstitialAdEventListener -----------------------------------

	public class AdFailedToShowEventArgs : global::System.EventArgs
	{

		/// <summary>
		/// Holds the error passed to onAdFailedToShow.
		/// </summary>
		public AdFailedToShowEventArgs (global::Com.Yandex.Mobile.Ads.Common.IAdError p0)
		{
			this.p0 = p0;
		}

		public global::Com.Yandex.Mobile.Ads.Common.IAdError P0 {
			get { return this.p0; }
		}

		global::Com.Yandex.Mobile.Ads.Common.IAdError p0;
	}

	public class AdImpressionEventArgs : global::System.EventArgs
	{

		/// <summary>
		/// Holds the impression data passed to onAdImpression.
		/// </summary>
		public AdImpressionEventArgs (global::Com.Yandex.Mobile.Ads.Common.IImpressionData p0)
		{
			this.p0 = p0;
		}

		public global::Com.Yandex.Mobile.Ads.Common.IImpressionData P0 {
			get { return this.p0; }
		}

		global::Com.Yandex.Mobile.Ads.Common.IImpressionData p0;
	}

	/// <summary>
	/// Callback contract for an ad that is being shown. Three callbacks take no argument, and two
	/// carry an error or impression data.
	/// </summary>
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/interstitial/InterstitialAdEventListener", DoNotGenerateAcw=true)]
	public interface IInterstitialAdEventListener : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.interstitial']/interface[@name='InterstitialAdEventListener']/method[@name='onAdClicked' and count(parameter)=0]"
		[Register ("onAdClicked", "()V", "GetOnAdClickedHandler:Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerInvoker, YandexMobileAds")]
		void OnAdClicked ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.interstitial']/interface[@name='InterstitialAdEventListener']/method[@name='onAdDismissed' and count(parameter)=0]"
		[Register ("onAdDismissed", "()V", "GetOnAdDismissedHandler:Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerInvoker, YandexMobileAds")]
		void OnAdDismissed ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.interstitial']/interface[@name='InterstitialAdEventListener']/method[@name='onAdFailedToShow' and count(parameter)=1 and parameter[1][@type='com.yandex.mobile.ads.common.AdError']]"
		[Register ("onAdFailedToShow", "(Lcom/yandex/mobile/ads/common/AdError;)V", "GetOnAdFailedToShow_Lcom_yandex_mobile_ads_common_AdError_Handler:Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerInvoker, YandexMobileAds")]
		void OnAdFailedToShow (Com.Yandex.Mobile.Ads.Common.IAdError p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.interstitial']/interface[@name='InterstitialAdEventListener']/method[@name='onAdImpression' and count(parameter)=1 and parameter[1][@type='com.yandex.mobile.ads.common.ImpressionData']]"
		[Register ("onAdImpression", "(Lcom/yandex/mobile/ads/common/ImpressionData;)V", "GetOnAdImpression_Lcom_yandex_mobile_ads_common_ImpressionData_Handler:Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerInvoker, YandexMobileAds")]
		void OnAdImpression (Com.Yandex.Mobile.Ads.Common.IImpressionData p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.interstitial']/interface[@name='InterstitialAdEventListener']/method[@name='onAdShown' and count(parameter)=0]"
		[Register ("onAdShown", "()V", "GetOnAdShownHandler:Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerInvoker, YandexMobileAds")]
		void OnAdShown ();

	}

	/// <summary>
	/// A managed object with its own Java peer class under the registered name. When Java calls one
	/// of its listener methods, the matching delegate field is invoked with the stored sender.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/yandex/mobile/ads/interstitial/InterstitialAdEventListenerImplementor")]
	internal sealed class IInterstitialAdEventListenerImplementor : global::Java.Lang.Object, IInterstitialAdEventListener
	{

		/// <summary>
		/// Reported as the sender of every event this object raises; set once in the constructor.
		/// </summary>
		object sender;

		/// <summary>
		/// Public delegate fields rather than events, so owners combine or remove handlers
		/// directly. A null field means that callback is dropped.
		/// </summary>
		public EventHandler? OnAdClickedHandler;
		public EventHandler? OnAdDismissedHandler;
		public EventHandler<AdFailedToShowEventArgs>? OnAdFailedToShowHandler;
		public EventHandler<AdImpressionEventArgs>? OnAdImpressionHandler;
		public EventHandler? OnAdShownHandler;

		/// <summary>
		/// StartCreateInstance makes the Java object of the registered class, and TransferLocalRef
		/// gives its local reference to this peer.
		/// </summary>
		public IInterstitialAdEventListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/yandex/mobile/ads/interstitial/InterstitialAdEventListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			// Runs the Java ()V constructor once the base constructor has attached this managed
			// peer, so the Java and managed halves are linked before construction completes.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			// Set after the Java constructor returns, so a callback during that constructor would
			// see a null sender.
			this.sender = sender;
		}

		public void OnAdClicked ()
		{
			// Copying the field to a local means the null check and the call use the same
			// delegate, even if another thread clears the field in between.
			var __h = OnAdClickedHandler;
			if (__h != null)
				__h (sender, new System.EventArgs ());
		}
		public void OnAdDismissed ()
		{
			var __h = OnAdDismissedHandler;
			if (__h != null)
				__h (sender, new System.EventArgs ());
		}

		/// <summary>
		/// p0 is wrapped as received, null included, so handlers read it from
		/// AdFailedToShowEventArgs.P0 without any check here.
		/// </summary>
		public void OnAdFailedToShow (global::Com.Yandex.Mobile.Ads.Common.IAdError p0)
		{
			var __h = OnAdFailedToShowHandler;
			if (__h != null)
				__h (sender, new AdFailedToShowEventArgs (p0));
		}

		/// <summary>
		/// Same pattern for impressions: the data goes into AdImpressionEventArgs unchanged.
		/// </summary>
		public void OnAdImpression (global::Com.Yandex.Mobile.Ads.Common.IImpressionData p0)
		{
			var __h = OnAdImpressionHandler;
			if (__h != null)
				__h (sender, new AdImpressionEventArgs (p0));
		}
		public void OnAdShown ()
		{
			var __h = OnAdShownHandler;
			if (__h != null)
				__h (sender, new System.EventArgs ());
		}

		/// <summary>
		/// True only when all five delegate fields are null, that is, when no callback of this
		/// listener would reach any handler.
		/// </summary>
		internal static bool __IsEmpty (IInterstitialAdEventListenerImplementor value)
		{
			return value.OnAdClickedHandler == null && value.OnAdDismissedHandler == null && value.OnAdFailedToShowHandler == null && value.OnAdImpressionHandler == null && value.OnAdShownHandler == null;
		}
	}

	/// <summary>
	/// Wraps a Java event listener that has no managed peer and forwards the five callbacks to it
	/// through JNIEnv.
	/// </summary>
	[global::Android.Runtime.Register ("com/yandex/mobile/ads/interstitial/InterstitialAdEventListener", DoNotGenerateAcw=true)]
	internal class IInterstitialAdEventListenerInvoker : global::Java.Lang.Object, IInterstitialAdEventListener {

		nint class_ref;

		static Delegate? cb_onAdClicked;
#pragma warning disable 0169
		static Delegate GetOnAdClickedHandler ()
		{
			if (cb_onAdClicked == null)
				cb_onAdClicked = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnAdClicked);
			return cb_onAdClicked;
		}

		/// <summary>
		/// Java-to-managed path for onAdClicked; only the receiver needs unwrapping, as borrowed.
		/// </summary>
		static void n_OnAdClicked (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener __this = global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnAdClicked ();
		}
#pragma warning restore 0169

		nint id_onAdClicked;
		/// <summary>
		/// Has no arguments, so it calls the CallVoidMethod overload that takes no argument array.
		/// </summary>
		public void OnAdClicked ()
		{
			if (id_onAdClicked == IntPtr.Zero)
				id_onAdClicked = JNIEnv.GetMethodID (class_ref, "onAdClicked", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_onAdClicked);
		}

		static Delegate? cb_onAdDismissed;
#pragma warning disable 0169
		static Delegate GetOnAdDismissedHandler ()
		{
			if (cb_onAdDismissed == null)
				cb_onAdDismissed = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnAdDismissed);
			return cb_onAdDismissed;
		}

		static void n_OnAdDismissed (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener __this = global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnAdDismissed ();
		}
#pragma warning restore 0169

		nint id_onAdDismissed;
		/// <summary>
		/// Like OnAdClicked: the method ID is resolved on first use, then a call with no arguments.
		/// </summary>
		public void OnAdDismissed ()
		{
			if (id_onAdDismissed == IntPtr.Zero)
				id_onAdDismissed = JNIEnv.GetMethodID (class_ref, "onAdDismissed", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_onAdDismissed);
		}

		static Delegate? cb_onAdFailedToShow_Lcom_yandex_mobile_ads_common_AdError_;
#pragma warning disable 0169
		static Delegate GetOnAdFailedToShow_Lcom_yandex_mobile_ads_common_AdError_Handler ()
		{
			if (cb_onAdFailedToShow_Lcom_yandex_mobile_ads_common_AdError_ == null)
				cb_onAdFailedToShow_Lcom_yandex_mobile_ads_common_AdError_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnAdFailedToShow_Lcom_yandex_mobile_ads_common_AdError_);
			return cb_onAdFailedToShow_Lcom_yandex_mobile_ads_common_AdError_;
		}

		/// <summary>
		/// The AdError handle is borrowed from Java and wrapped as IAdError without taking
		/// ownership.
		/// </summary>
		static void n_OnAdFailedToShow_Lcom_yandex_mobile_ads_common_AdError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener __this = global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Yandex.Mobile.Ads.Common.IAdError? p0 = global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Common.IAdError> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnAdFailedToShow (p0);
		}
#pragma warning restore 0169

		nint id_onAdFailedToShow_Lcom_yandex_mobile_ads_common_AdError_;
		/// <summary>
		/// Sends the error to the wrapped Java listener; a null error goes out as a zero handle.
		/// </summary>
		public unsafe void OnAdFailedToShow (global::Com.Yandex.Mobile.Ads.Common.IAdError p0)
		{
			if (id_onAdFailedToShow_Lcom_yandex_mobile_ads_common_AdError_ == IntPtr.Zero)
				id_onAdFailedToShow_Lcom_yandex_mobile_ads_common_AdError_ = JNIEnv.GetMethodID (class_ref, "onAdFailedToShow", "(Lcom/yandex/mobile/ads/common/AdError;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_onAdFailedToShow_Lcom_yandex_mobile_ads_common_AdError_, __args);
		}

		static Delegate? cb_onAdImpression_Lcom_yandex_mobile_ads_common_ImpressionData_;
#pragma warning disable 0169
		static Delegate GetOnAdImpression_Lcom_yandex_mobile_ads_common_ImpressionData_Handler ()
		{
			if (cb_onAdImpression_Lcom_yandex_mobile_ads_common_ImpressionData_ == null)
				cb_onAdImpression_Lcom_yandex_mobile_ads_common_ImpressionData_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnAdImpression_Lcom_yandex_mobile_ads_common_ImpressionData_);
			return cb_onAdImpression_Lcom_yandex_mobile_ads_common_ImpressionData_;
		}

		/// <summary>
		/// Wraps borrowed impression data and forwards it to the managed listener.
		/// </summary>
		static void n_OnAdImpression_Lcom_yandex_mobile_ads_common_ImpressionData_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener __this = global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Yandex.Mobile.Ads.Common.IImpressionData? p0 = global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Common.IImpressionData> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnAdImpression (p0);
		}
#pragma warning restore 0169

		nint id_onAdImpression_Lcom_yandex_mobile_ads_common_ImpressionData_;
		/// <summary>
		/// Same one-argument marshaling as OnAdFailedToShow, for ImpressionData.
		/// </summary>
		public unsafe void OnAdImpression (global::Com.Yandex.Mobile.Ads.Common.IImpressionData p0)
		{
			if (id_onAdImpression_Lcom_yandex_mobile_ads_common_ImpressionData_ == IntPtr.Zero)
				id_onAdImpression_Lcom_yandex_mobile_ads_common_ImpressionData_ = JNIEnv.GetMethodID (class_ref, "onAdImpression", "(Lcom/yandex/mobile/ads/common/ImpressionData;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_onAdImpression_Lcom_yandex_mobile_ads_common_ImpressionData_, __args);
		}

		static Delegate? cb_onAdShown;
#pragma warning disable 0169
		static Delegate GetOnAdShownHandler ()
		{
			if (cb_onAdShown == null)
				cb_onAdShown = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnAdShown);
			return cb_onAdShown;
		}

		/// <summary>
		/// Java-to-managed path for onAdShown, which takes no arguments.
		/// </summary>
		static void n_OnAdShown (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener __this = global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnAdShown ();
		}
#pragma warning restore 0169

		nint id_onAdShown;
		/// <summary>
		/// Resolves onAdShown on this object's class once, then calls it.
		/// </summary>
		public void OnAdShown ()
		{
			if (id_onAdShown == IntPtr.Zero)
				id_onAdShown = JNIEnv.GetMethodID (class_ref, "onAdShown", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_onAdShown);
		}

		/// <summary>
		/// Descriptor for the event-listener interface, read by java_class_ref, JniPeerMembers and
		/// ThresholdType below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/yandex/mobile/ads/interstitial/InterstitialAdEventListener", typeof (IInterstitialAdEventListenerInvoker));

		public static new global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener> (handle, transfer);
		}

		/// <summary>
		/// Throws InvalidCastException for a handle that is not a Java event listener, so no
		/// wrapper is built around it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.yandex.mobile.ads.interstitial.InterstitialAdEventListener"));
			return handle;
		}

		/// <summary>
		/// Releases the global class reference once and zeroes it so a repeated Dispose does
		/// nothing further with it.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// After validation, promotes the object's class to a global reference and frees the
		/// temporary local one.
		/// </summary>
		public IInterstitialAdEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Interface class used by Validate; it comes from _members and not from the wrapped
		/// instance.
		/// </summary>
		static nint java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override nint ThresholdClass {
			// Threshold is the wrapped object's concrete class, matching the class the method IDs
			// were resolved on.
			get { return this.class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// Managed type recorded in _members for the event-listener interface.
			get { return _members.ManagedPeerType; }
		}
	}
}
