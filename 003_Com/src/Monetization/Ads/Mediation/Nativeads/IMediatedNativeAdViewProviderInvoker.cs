/*
 * Lets managed code use a Java object that implements the MediatedNativeAdViewProvider interface,
 * and lets Java call back into a managed implementation of it. The constructor checks the handle
 * against the interface class and then holds a global reference to the object's concrete class,
 * stored in class_ref. Each getter property lazily looks up its Java method ID on that class,
 * calls it, and wraps the returned local reference as a managed view. The static n_ methods handle
 * the opposite direction: they resolve the Java receiver to its managed implementation and hand
 * the chosen view back as a local JNI handle, and the GetGet...Handler methods build and cache the
 * delegates for them. Dispose releases class_ref.
 */
using System;

using Android.Runtime;

namespace Com.Monetization.Ads.Mediation.Nativeads
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.monetization.ads.mediation.nativeads']/interface[@name='MediatedNativeAdViewProvider']"
	[global::Android.Runtime.Register ("com/monetization/ads/mediation/nativeads/MediatedNativeAdViewProvider", DoNotGenerateAcw=true)]
	internal class IMediatedNativeAdViewProviderInvoker : global::Java.Lang.Object, global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider {
		/// <summary>
		/// Peer-member table keyed by the Java interface name and this invoker type. It supplies
		/// java_class_ref, JniPeerMembers and ThresholdType, so all three describe the interface
		/// rather than the concrete class of any one wrapped object.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/monetization/ads/mediation/nativeads/MediatedNativeAdViewProvider", typeof (IMediatedNativeAdViewProviderInvoker));

		/// <summary>
		/// Handle of the interface class itself, shared by all instances. Validate uses it for the
		/// instance check; it differs from class_ref, which is the concrete class of one wrapped
		/// object.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the per-instance class_ref, not the interface class, so after Dispose this
		/// returns IntPtr.Zero.
		/// </summary>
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
		/// Global reference to the concrete Java class of the wrapped object. It is created in the
		/// constructor, every getter's GetMethodID lookup uses it, and Dispose deletes it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Hides the inherited static GetObject so callers receive the interface type; transfer
		/// states whether the wrapper takes over the reference held by handle.
		/// </summary>
		public static new IMediatedNativeAdViewProvider? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<IMediatedNativeAdViewProvider> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor argument list, so a handle whose Java object does not
		/// implement the interface throws InvalidCastException, naming its real Java class, before
		/// any wrapper state exists. On success the handle is returned unchanged so the call can
		/// sit inline.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.monetization.ads.mediation.nativeads.MediatedNativeAdViewProvider"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference only while it is non-zero and then zeroes it, so a
		/// second Dispose call does not delete the same global reference twice. The base disposal
		/// runs last, after this class's own reference is released.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The handle has already passed Validate by the time this body runs, so Handle is known to
		/// implement the interface.
		/// </summary>
		public IMediatedNativeAdViewProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame; it is promoted to a global reference first and deleted only afterwards, so
			// class_ref outlives the frame and the local slot is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate cache shared by all instances; it stays null until GetGetAgeViewHandler first
		/// runs.
		/// </summary>
		static Delegate? cb_getAgeView;
#pragma warning disable 0169
		/// <summary>
		/// Builds the Java-to-managed delegate for getAgeView on first use and returns the same
		/// cached delegate on every later call.
		/// </summary>
		static Delegate GetGetAgeViewHandler ()
		{
			if (cb_getAgeView is null)
				cb_getAgeView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAgeView);
			return cb_getAgeView;
		}

		/// <summary>
		/// Java calls this when it invokes getAgeView on an object backed by a managed
		/// implementation. The receiver is looked up with DoNotTransfer because the JNI caller
		/// still owns native__this. The managed AgeView is then turned into a new local reference,
		/// which Java receives as the return value.
		/// </summary>
		static IntPtr n_GetAgeView (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.AgeView);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method-ID cache; zero means the method has not been looked up yet on
		/// class_ref.
		/// </summary>
		IntPtr id_getAgeView;
		public global::Android.Widget.TextView? AgeView {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.nativeads']/interface[@name='MediatedNativeAdViewProvider']/method[@name='getAgeView' and count(parameter)=0]"
			get {
				// The descriptor "()Landroid/widget/TextView;" must match the Java method exactly,
				// so it has to change if the Java return type changes. The lookup happens once per
				// instance, and later calls reuse the stored ID.
				if (id_getAgeView == IntPtr.Zero)
					id_getAgeView = JNIEnv.GetMethodID (class_ref, "getAgeView", "()Landroid/widget/TextView;");
				// CallObjectMethod yields a local reference, and TransferLocalRef hands it to the
				// wrapper so it is released rather than leaked; a Java null comes back as a
				// managed null.
				return global::Java.Lang.Object.GetObject<global::Android.Widget.TextView> (JNIEnv.CallObjectMethod (Handle, id_getAgeView), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getBodyView;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy delegate cache as the age handler, here for getBodyView.
		/// </summary>
		static Delegate GetGetBodyViewHandler ()
		{
			if (cb_getBodyView is null)
				cb_getBodyView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBodyView);
			return cb_getBodyView;
		}

		/// <summary>
		/// Java-to-managed path for getBodyView; the receiver reference stays owned by the JNI
		/// caller.
		/// </summary>
		static IntPtr n_GetBodyView (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.BodyView);
		}
#pragma warning restore 0169

		IntPtr id_getBodyView;
		public global::Android.Widget.TextView? BodyView {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.nativeads']/interface[@name='MediatedNativeAdViewProvider']/method[@name='getBodyView' and count(parameter)=0]"
			get {
				// Looked up by the TextView descriptor on the object's concrete class the first
				// time BodyView is read.
				if (id_getBodyView == IntPtr.Zero)
					id_getBodyView = JNIEnv.GetMethodID (class_ref, "getBodyView", "()Landroid/widget/TextView;");
				// The returned local reference is taken over by the TextView wrapper.
				return global::Java.Lang.Object.GetObject<global::Android.Widget.TextView> (JNIEnv.CallObjectMethod (Handle, id_getBodyView), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getCallToActionView;
#pragma warning disable 0169
		/// <summary>
		/// Creates the getCallToActionView delegate once and reuses it afterwards.
		/// </summary>
		static Delegate GetGetCallToActionViewHandler ()
		{
			if (cb_getCallToActionView is null)
				cb_getCallToActionView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCallToActionView);
			return cb_getCallToActionView;
		}

		/// <summary>
		/// Returns the managed CallToActionView to Java as a fresh local reference.
		/// </summary>
		static IntPtr n_GetCallToActionView (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.CallToActionView);
		}
#pragma warning restore 0169

		IntPtr id_getCallToActionView;
		public global::Android.Widget.TextView? CallToActionView {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.nativeads']/interface[@name='MediatedNativeAdViewProvider']/method[@name='getCallToActionView' and count(parameter)=0]"
			get {
				// The method ID is cached per instance after the first read of CallToActionView.
				if (id_getCallToActionView == IntPtr.Zero)
					id_getCallToActionView = JNIEnv.GetMethodID (class_ref, "getCallToActionView", "()Landroid/widget/TextView;");
				// Ownership of the local reference passes to the wrapper, as in the other getters.
				return global::Java.Lang.Object.GetObject<global::Android.Widget.TextView> (JNIEnv.CallObjectMethod (Handle, id_getCallToActionView), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getDomainView;
#pragma warning disable 0169
		/// <summary>
		/// Lazy, static delegate cache for getDomainView.
		/// </summary>
		static Delegate GetGetDomainViewHandler ()
		{
			if (cb_getDomainView is null)
				cb_getDomainView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDomainView);
			return cb_getDomainView;
		}

		/// <summary>
		/// Resolves the Java receiver without taking ownership, then converts DomainView to a local
		/// handle.
		/// </summary>
		static IntPtr n_GetDomainView (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.DomainView);
		}
#pragma warning restore 0169

		IntPtr id_getDomainView;
		public global::Android.Widget.TextView? DomainView {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.nativeads']/interface[@name='MediatedNativeAdViewProvider']/method[@name='getDomainView' and count(parameter)=0]"
			get {
				// TextView descriptor; it must stay in step with the Java getDomainView signature.
				if (id_getDomainView == IntPtr.Zero)
					id_getDomainView = JNIEnv.GetMethodID (class_ref, "getDomainView", "()Landroid/widget/TextView;");
				return global::Java.Lang.Object.GetObject<global::Android.Widget.TextView> (JNIEnv.CallObjectMethod (Handle, id_getDomainView), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getFeedbackView;
#pragma warning disable 0169
		/// <summary>
		/// Builds the getFeedbackView delegate on first request.
		/// </summary>
		static Delegate GetGetFeedbackViewHandler ()
		{
			if (cb_getFeedbackView is null)
				cb_getFeedbackView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetFeedbackView);
			return cb_getFeedbackView;
		}

		/// <summary>
		/// Same bridging as the text getters, but the value returned to Java is an ImageView.
		/// </summary>
		static IntPtr n_GetFeedbackView (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.FeedbackView);
		}
#pragma warning restore 0169

		IntPtr id_getFeedbackView;
		public global::Android.Widget.ImageView? FeedbackView {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.nativeads']/interface[@name='MediatedNativeAdViewProvider']/method[@name='getFeedbackView' and count(parameter)=0]"
			get {
				// The descriptor names ImageView rather than TextView; a mismatch with the Java
				// method would make the lookup fail.
				if (id_getFeedbackView == IntPtr.Zero)
					id_getFeedbackView = JNIEnv.GetMethodID (class_ref, "getFeedbackView", "()Landroid/widget/ImageView;");
				// Wraps the result as an ImageView and takes over the local reference.
				return global::Java.Lang.Object.GetObject<global::Android.Widget.ImageView> (JNIEnv.CallObjectMethod (Handle, id_getFeedbackView), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getIconView;
#pragma warning disable 0169
		/// <summary>
		/// Lazy delegate cache for getIconView.
		/// </summary>
		static Delegate GetGetIconViewHandler ()
		{
			if (cb_getIconView is null)
				cb_getIconView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetIconView);
			return cb_getIconView;
		}

		/// <summary>
		/// Converts the managed IconView, an ImageView, to a local handle for the Java caller.
		/// </summary>
		static IntPtr n_GetIconView (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.IconView);
		}
#pragma warning restore 0169

		IntPtr id_getIconView;
		public global::Android.Widget.ImageView? IconView {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.nativeads']/interface[@name='MediatedNativeAdViewProvider']/method[@name='getIconView' and count(parameter)=0]"
			get {
				// ImageView descriptor, resolved once per instance.
				if (id_getIconView == IntPtr.Zero)
					id_getIconView = JNIEnv.GetMethodID (class_ref, "getIconView", "()Landroid/widget/ImageView;");
				return global::Java.Lang.Object.GetObject<global::Android.Widget.ImageView> (JNIEnv.CallObjectMethod (Handle, id_getIconView), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getMediaView;
#pragma warning disable 0169
		/// <summary>
		/// Lazy delegate cache for getMediaView.
		/// </summary>
		static Delegate GetGetMediaViewHandler ()
		{
			if (cb_getMediaView is null)
				cb_getMediaView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMediaView);
			return cb_getMediaView;
		}

		/// <summary>
		/// Hands the managed MediaView, a FrameLayout, back to Java as a local reference.
		/// </summary>
		static IntPtr n_GetMediaView (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.MediaView);
		}
#pragma warning restore 0169

		IntPtr id_getMediaView;
		public global::Android.Widget.FrameLayout? MediaView {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.nativeads']/interface[@name='MediatedNativeAdViewProvider']/method[@name='getMediaView' and count(parameter)=0]"
			get {
				// MediaView is the only getter whose descriptor names FrameLayout.
				if (id_getMediaView == IntPtr.Zero)
					id_getMediaView = JNIEnv.GetMethodID (class_ref, "getMediaView", "()Landroid/widget/FrameLayout;");
				// Wraps the result as a FrameLayout and takes ownership of the local reference.
				return global::Java.Lang.Object.GetObject<global::Android.Widget.FrameLayout> (JNIEnv.CallObjectMethod (Handle, id_getMediaView), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getNativeAdView;
#pragma warning disable 0169
		/// <summary>
		/// Lazy delegate cache for getNativeAdView.
		/// </summary>
		static Delegate GetGetNativeAdViewHandler ()
		{
			if (cb_getNativeAdView is null)
				cb_getNativeAdView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetNativeAdView);
			return cb_getNativeAdView;
		}

		/// <summary>
		/// Returns the managed NativeAdView, typed as a plain View, to the Java caller.
		/// </summary>
		static IntPtr n_GetNativeAdView (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.NativeAdView);
		}
#pragma warning restore 0169

		IntPtr id_getNativeAdView;
		public global::Android.Views.View? NativeAdView {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.nativeads']/interface[@name='MediatedNativeAdViewProvider']/method[@name='getNativeAdView' and count(parameter)=0]"
			get {
				// The descriptor uses the general android.view.View type rather than a widget
				// subclass.
				if (id_getNativeAdView == IntPtr.Zero)
					id_getNativeAdView = JNIEnv.GetMethodID (class_ref, "getNativeAdView", "()Landroid/view/View;");
				// A null result from Java becomes a null View.
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallObjectMethod (Handle, id_getNativeAdView), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getPriceView;
#pragma warning disable 0169
		/// <summary>
		/// Lazy delegate cache for getPriceView.
		/// </summary>
		static Delegate GetGetPriceViewHandler ()
		{
			if (cb_getPriceView is null)
				cb_getPriceView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPriceView);
			return cb_getPriceView;
		}

		/// <summary>
		/// Bridges getPriceView from Java to the managed PriceView property.
		/// </summary>
		static IntPtr n_GetPriceView (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.PriceView);
		}
#pragma warning restore 0169

		IntPtr id_getPriceView;
		public global::Android.Widget.TextView? PriceView {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.nativeads']/interface[@name='MediatedNativeAdViewProvider']/method[@name='getPriceView' and count(parameter)=0]"
			get {
				// TextView descriptor, cached in id_getPriceView after the first read.
				if (id_getPriceView == IntPtr.Zero)
					id_getPriceView = JNIEnv.GetMethodID (class_ref, "getPriceView", "()Landroid/widget/TextView;");
				return global::Java.Lang.Object.GetObject<global::Android.Widget.TextView> (JNIEnv.CallObjectMethod (Handle, id_getPriceView), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getRatingView;
#pragma warning disable 0169
		/// <summary>
		/// Lazy delegate cache for getRatingView.
		/// </summary>
		static Delegate GetGetRatingViewHandler ()
		{
			if (cb_getRatingView is null)
				cb_getRatingView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRatingView);
			return cb_getRatingView;
		}

		/// <summary>
		/// Returns the managed RatingView, typed as View, as a local handle.
		/// </summary>
		static IntPtr n_GetRatingView (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.RatingView);
		}
#pragma warning restore 0169

		IntPtr id_getRatingView;
		public global::Android.Views.View? RatingView {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.nativeads']/interface[@name='MediatedNativeAdViewProvider']/method[@name='getRatingView' and count(parameter)=0]"
			get {
				// Unlike the other count and label getters, this descriptor returns
				// android.view.View, not TextView.
				if (id_getRatingView == IntPtr.Zero)
					id_getRatingView = JNIEnv.GetMethodID (class_ref, "getRatingView", "()Landroid/view/View;");
				// Wraps the result as a View, not a TextView, with the local reference
				// transferred.
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallObjectMethod (Handle, id_getRatingView), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getReviewCountView;
#pragma warning disable 0169
		/// <summary>
		/// Lazy delegate cache for getReviewCountView.
		/// </summary>
		static Delegate GetGetReviewCountViewHandler ()
		{
			if (cb_getReviewCountView is null)
				cb_getReviewCountView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetReviewCountView);
			return cb_getReviewCountView;
		}

		/// <summary>
		/// Bridges getReviewCountView; the receiver reference remains the caller's.
		/// </summary>
		static IntPtr n_GetReviewCountView (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ReviewCountView);
		}
#pragma warning restore 0169

		IntPtr id_getReviewCountView;
		public global::Android.Widget.TextView? ReviewCountView {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.nativeads']/interface[@name='MediatedNativeAdViewProvider']/method[@name='getReviewCountView' and count(parameter)=0]"
			get {
				// TextView descriptor, resolved on the concrete class once per instance.
				if (id_getReviewCountView == IntPtr.Zero)
					id_getReviewCountView = JNIEnv.GetMethodID (class_ref, "getReviewCountView", "()Landroid/widget/TextView;");
				return global::Java.Lang.Object.GetObject<global::Android.Widget.TextView> (JNIEnv.CallObjectMethod (Handle, id_getReviewCountView), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getSponsoredView;
#pragma warning disable 0169
		/// <summary>
		/// Lazy delegate cache for getSponsoredView.
		/// </summary>
		static Delegate GetGetSponsoredViewHandler ()
		{
			if (cb_getSponsoredView is null)
				cb_getSponsoredView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSponsoredView);
			return cb_getSponsoredView;
		}

		/// <summary>
		/// Converts the managed SponsoredView to a local handle for Java.
		/// </summary>
		static IntPtr n_GetSponsoredView (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.SponsoredView);
		}
#pragma warning restore 0169

		IntPtr id_getSponsoredView;
		public global::Android.Widget.TextView? SponsoredView {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.nativeads']/interface[@name='MediatedNativeAdViewProvider']/method[@name='getSponsoredView' and count(parameter)=0]"
			get {
				// The method ID is looked up once and reused afterwards.
				if (id_getSponsoredView == IntPtr.Zero)
					id_getSponsoredView = JNIEnv.GetMethodID (class_ref, "getSponsoredView", "()Landroid/widget/TextView;");
				return global::Java.Lang.Object.GetObject<global::Android.Widget.TextView> (JNIEnv.CallObjectMethod (Handle, id_getSponsoredView), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getTitleView;
#pragma warning disable 0169
		/// <summary>
		/// Lazy delegate cache for getTitleView.
		/// </summary>
		static Delegate GetGetTitleViewHandler ()
		{
			if (cb_getTitleView is null)
				cb_getTitleView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTitleView);
			return cb_getTitleView;
		}

		/// <summary>
		/// Bridges getTitleView from Java to the managed TitleView property.
		/// </summary>
		static IntPtr n_GetTitleView (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.TitleView);
		}
#pragma warning restore 0169

		IntPtr id_getTitleView;
		public global::Android.Widget.TextView? TitleView {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.nativeads']/interface[@name='MediatedNativeAdViewProvider']/method[@name='getTitleView' and count(parameter)=0]"
			get {
				// TextView descriptor, cached in id_getTitleView.
				if (id_getTitleView == IntPtr.Zero)
					id_getTitleView = JNIEnv.GetMethodID (class_ref, "getTitleView", "()Landroid/widget/TextView;");
				return global::Java.Lang.Object.GetObject<global::Android.Widget.TextView> (JNIEnv.CallObjectMethod (Handle, id_getTitleView), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate? cb_getWarningView;
#pragma warning disable 0169
		/// <summary>
		/// Lazy delegate cache for getWarningView, the last getter bridged here.
		/// </summary>
		static Delegate GetGetWarningViewHandler ()
		{
			if (cb_getWarningView is null)
				cb_getWarningView = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetWarningView);
			return cb_getWarningView;
		}

		/// <summary>
		/// Returns the managed WarningView to Java as a new local reference.
		/// </summary>
		static IntPtr n_GetWarningView (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider __this = global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.WarningView);
		}
#pragma warning restore 0169

		IntPtr id_getWarningView;
		public global::Android.Widget.TextView? WarningView {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.nativeads']/interface[@name='MediatedNativeAdViewProvider']/method[@name='getWarningView' and count(parameter)=0]"
			get {
				// TextView descriptor, resolved on first use against class_ref.
				if (id_getWarningView == IntPtr.Zero)
					id_getWarningView = JNIEnv.GetMethodID (class_ref, "getWarningView", "()Landroid/widget/TextView;");
				// Wraps the result and takes over the local reference; a Java null yields null.
				return global::Java.Lang.Object.GetObject<global::Android.Widget.TextView> (JNIEnv.CallObjectMethod (Handle, id_getWarningView), JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
