/*
 * Wraps a Java interstitial ad object so managed code can create, configure, load, show and
 * destroy it. Each call is forwarded over JNI through the shared _members table to the Java method
 * named in its Register attribute. Object arguments go across as their JNI handles, with null
 * becoming a null reference, and GC.KeepAlive holds them until the call returns. The eight .NET
 * events share one listener implementor held weakly in
 * weak_implementor_SetInterstitialAdEventListener. The first subscription creates and registers
 * it, and once no event has handlers left the Java listener is set to null. Nothing here checks
 * call order; Show, for example, is forwarded whether or not IsLoaded is true.
 */
using System;
using Android.Views;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Interstitial {
	/// <java-name>com/yandex/mobile/ads/interstitial/InterstitialAd</java-name>
	[global::Android.Runtime.RegisterAttribute ("com/yandex/mobile/ads/interstitial/InterstitialAd", DoNotGenerateAcw=true)]
	public sealed class InterstitialAd : global::Java.Lang.Object {
		/// <summary>
		/// Binding table for the Java class. The instance calls below look up Java methods by the
		/// name-plus-JNI-signature strings in their __id constants, so each string must match the
		/// Java method exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/yandex/mobile/ads/interstitial/InterstitialAd", typeof (InterstitialAd));

		/// <summary>
		/// JNI handle of the Java class, hiding the base member of the same name; it is read from
		/// _members rather than stored in a field.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this wrapper binds; both come from _members.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this wrapper takes over
		/// the given reference or leaves it with the caller.
		/// </summary>
		internal InterstitialAd (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe InterstitialAd (global::Android.Content.Context? context)
			: base (global::System.IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If the base constructor already bound a Java peer, construction stops here so that a
			// second Java object is not created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context is passed to Java as a null reference instead of throwing on the
				// managed side.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// Creation takes two steps. StartCreateInstance builds the Java object, SetHandle
				// binds its local reference to this wrapper, and FinishCreateInstance then
				// completes the constructor call with the same arguments.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
				// Keeps context reachable until JNI has used its handle, including when creation
				// throws.
				global::System.GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Calls the Java isLoaded() on every read; nothing is cached on the managed side.
		/// </summary>
		public unsafe bool IsLoaded {
			[global::Android.Runtime.Register ("isLoaded", "()Z", "")]
			get {
				const string __id = "isLoaded.()Z";
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		[global::Android.Runtime.Register ("destroy", "()V", "")]
		public unsafe void Destroy ()
		{
			const string __id = "destroy.()V";
			// Only forwards the call. It does not dispose this managed wrapper.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		[global::Android.Runtime.Register ("loadAd", "(Lcom/yandex/mobile/ads/common/AdRequest;)V", "")]
		public unsafe void LoadAd (Com.Yandex.Mobile.Ads.Common.AdRequest? adRequest)
		{
			const string __id = "loadAd.(Lcom/yandex/mobile/ads/common/AdRequest;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null adRequest reaches Java as a null reference. The KeepAlive in finally
				// stops the request's wrapper from being collected while Java uses its handle.
				__args [0] = new JniArgumentValue ((adRequest == null) ? IntPtr.Zero : ((global::Java.Lang.Object) adRequest).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (adRequest);
			}
		}

		[global::Android.Runtime.Register ("setAdUnitId", "(Ljava/lang/String;)V", "")]
		public unsafe void SetAdUnitId (string? adUnitId)
		{
			const string __id = "setAdUnitId.(Ljava/lang/String;)V";
			// NewString makes a local Java string for the call. The finally block deletes that
			// local reference even when the Java call throws, so repeated calls do not pile up
			// local references.
			IntPtr native_adUnitId = global::Android.Runtime.JNIEnv.NewString (adUnitId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_adUnitId);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_adUnitId);
			}
		}

		/// <summary>
		/// The event accessors below call this to register their shared implementor and, after the
		/// last handler is removed, to clear it with null.
		/// </summary>
		[global::Android.Runtime.Register ("setInterstitialAdEventListener", "(Lcom/yandex/mobile/ads/interstitial/InterstitialAdEventListener;)V", "")]
		public unsafe void SetInterstitialAdEventListener (global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener? interstitialAdEventListener)
		{
			const string __id = "setInterstitialAdEventListener.(Lcom/yandex/mobile/ads/interstitial/InterstitialAdEventListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((interstitialAdEventListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) interstitialAdEventListener).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (interstitialAdEventListener);
			}
		}

		[global::Android.Runtime.Register ("show", "()V", "")]
		public unsafe void Show ()
		{
			const string __id = "show.()V";
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Weak reference to the one implementor shared by all eight events. Because it is weak,
		/// this field alone does not keep the implementor alive.
		/// </summary>
		WeakReference? weak_implementor_SetInterstitialAdEventListener;

		/// <summary>
		/// On add, EventHelper reuses the implementor from the weak reference if it is still alive.
		/// Otherwise it creates one with __CreateIInterstitialAdEventListenerImplementor and
		/// registers it through SetInterstitialAdEventListener. In both cases it then adds value to
		/// OnAdClickedHandler.
		/// </summary>
		public event EventHandler AdClicked {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener, global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor>(
						ref weak_implementor_SetInterstitialAdEventListener,
						__CreateIInterstitialAdEventListenerImplementor,
						SetInterstitialAdEventListener,
						__h => __h.OnAdClickedHandler += value);
			}
			// On remove, value is taken off OnAdClickedHandler. If __IsEmpty then reports every
			// handler field null, the Java listener is cleared by passing null; handlers still
			// attached to other events keep it registered.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener, global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor>(
						ref weak_implementor_SetInterstitialAdEventListener,
						global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor.__IsEmpty,
						__v => SetInterstitialAdEventListener ((global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener?) null),
						__h => __h.OnAdClickedHandler -= value);
			}
		}

		/// <summary>
		/// Same add and remove pattern as AdClicked, applied to OnAdDismissedHandler of the shared
		/// implementor.
		/// </summary>
		public event EventHandler AdDismissed {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener, global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor>(
						ref weak_implementor_SetInterstitialAdEventListener,
						__CreateIInterstitialAdEventListenerImplementor,
						SetInterstitialAdEventListener,
						__h => __h.OnAdDismissedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener, global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor>(
						ref weak_implementor_SetInterstitialAdEventListener,
						global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor.__IsEmpty,
						__v => SetInterstitialAdEventListener ((global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener?) null),
						__h => __h.OnAdDismissedHandler -= value);
			}
		}

		/// <summary>
		/// Declared with the generic EventHandler so that handlers receive an
		/// AdFailedToLoadEventArgs; it is otherwise wired like the other events.
		/// </summary>
		public event EventHandler<global::Com.Yandex.Mobile.Ads.Interstitial.AdFailedToLoadEventArgs> AdFailedToLoad {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener, global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor>(
						ref weak_implementor_SetInterstitialAdEventListener,
						__CreateIInterstitialAdEventListenerImplementor,
						SetInterstitialAdEventListener,
						__h => __h.OnAdFailedToLoadHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener, global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor>(
						ref weak_implementor_SetInterstitialAdEventListener,
						global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor.__IsEmpty,
						__v => SetInterstitialAdEventListener ((global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener?) null),
						__h => __h.OnAdFailedToLoadHandler -= value);
			}
		}

		/// <summary>
		/// Same pattern. Removing the last AdLoaded handler leaves the Java listener in place
		/// while, for example, an AdShown handler remains.
		/// </summary>
		public event EventHandler AdLoaded {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener, global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor>(
						ref weak_implementor_SetInterstitialAdEventListener,
						__CreateIInterstitialAdEventListenerImplementor,
						SetInterstitialAdEventListener,
						__h => __h.OnAdLoadedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener, global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor>(
						ref weak_implementor_SetInterstitialAdEventListener,
						global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor.__IsEmpty,
						__v => SetInterstitialAdEventListener ((global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener?) null),
						__h => __h.OnAdLoadedHandler -= value);
			}
		}

		public event EventHandler AdShown {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener, global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor>(
						ref weak_implementor_SetInterstitialAdEventListener,
						__CreateIInterstitialAdEventListenerImplementor,
						SetInterstitialAdEventListener,
						__h => __h.OnAdShownHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener, global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor>(
						ref weak_implementor_SetInterstitialAdEventListener,
						global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor.__IsEmpty,
						__v => SetInterstitialAdEventListener ((global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener?) null),
						__h => __h.OnAdShownHandler -= value);
			}
		}

		/// <summary>
		/// Handlers receive an ImpressionEventArgs whose P0 holds the impression data object.
		/// </summary>
		public event EventHandler<global::Com.Yandex.Mobile.Ads.Interstitial.ImpressionEventArgs> Impression {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener, global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor>(
						ref weak_implementor_SetInterstitialAdEventListener,
						__CreateIInterstitialAdEventListenerImplementor,
						SetInterstitialAdEventListener,
						__h => __h.OnImpressionHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener, global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor>(
						ref weak_implementor_SetInterstitialAdEventListener,
						global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor.__IsEmpty,
						__v => SetInterstitialAdEventListener ((global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener?) null),
						__h => __h.OnImpressionHandler -= value);
			}
		}

		/// <summary>
		/// LeftApplication and ReturnedToApplication follow the same shared-implementor pattern as
		/// the other events.
		/// </summary>
		public event EventHandler LeftApplication {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener, global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor>(
						ref weak_implementor_SetInterstitialAdEventListener,
						__CreateIInterstitialAdEventListenerImplementor,
						SetInterstitialAdEventListener,
						__h => __h.OnLeftApplicationHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener, global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor>(
						ref weak_implementor_SetInterstitialAdEventListener,
						global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor.__IsEmpty,
						__v => SetInterstitialAdEventListener ((global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener?) null),
						__h => __h.OnLeftApplicationHandler -= value);
			}
		}

		public event EventHandler ReturnedToApplication {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener, global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor>(
						ref weak_implementor_SetInterstitialAdEventListener,
						__CreateIInterstitialAdEventListenerImplementor,
						SetInterstitialAdEventListener,
						__h => __h.OnReturnedToApplicationHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener, global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor>(
						ref weak_implementor_SetInterstitialAdEventListener,
						global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor.__IsEmpty,
						__v => SetInterstitialAdEventListener ((global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListener?) null),
						__h => __h.OnReturnedToApplicationHandler -= value);
			}
		}

		/// <summary>
		/// Factory handed to EventHelper; it runs only when no live implementor is held, and it
		/// passes this ad to the new implementor.
		/// </summary>
		global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor __CreateIInterstitialAdEventListenerImplementor ()
		{
			return new global::Com.Yandex.Mobile.Ads.Interstitial.IInterstitialAdEventListenerImplementor (this);
		}
	}
}
