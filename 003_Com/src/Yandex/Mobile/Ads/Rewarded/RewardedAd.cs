/*
 * Wraps a Java rewarded-ad object so .NET code can create it from a Context, set its ad unit ID,
 * load, query, show and destroy it. Each call is forwarded through JNI by a name.signature key
 * that the shared peer member table resolves. Listener callbacks surface as nine .NET events that
 * all share one Java listener implementor. The first handler added creates that implementor and
 * registers it through SetRewardedAdEventListener, later handlers attach to the same object, and
 * removing the last handler unregisters it. The implementor is tracked only through a weak
 * reference, so once it is collected the next subscription starts a fresh one.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Android.Content;
using Com.Yandex.Mobile.Ads.Common;

namespace Com.Yandex.Mobile.Ads.Rewarded {
	[Register ("com/yandex/mobile/ads/rewarded/RewardedAd", DoNotGenerateAcw=true)]
	public sealed class RewardedAd : global::Java.Lang.Object {
		/// <summary>
		/// Shared by all instances; resolves and caches constructor and method IDs for the Java
		/// class named here.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/yandex/mobile/ads/rewarded/RewardedAd", typeof (RewardedAd));

		/// <summary>
		/// Handle of the Java class itself, not of any instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Uses the peer class handle directly, the same value class_ref returns.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		/// <summary>
		/// Weak reference to the listener implementor shared by every event below; EventHelper
		/// reads and replaces it on add and clears it when the last handler is removed.
		/// </summary>
		WeakReference weak_implementor_SetRewardedAdEventListener;

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this peer takes over the
		/// given reference.
		/// </summary>
		internal RewardedAd (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe RewardedAd (global::Android.Content.Context? context)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when the runtime activates this peer for an existing Java
			// object; in that case no new Java instance is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				// StartCreateInstance allocates the Java object, and its local reference is handed
				// to this peer before FinishCreateInstance runs the Java constructor with the
				// context, so the peer is bound to the object the constructor initializes.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;)V", this, __args);
			} finally {
				// Keeps the managed context and its handle alive until the JNI constructor call
				// has returned.
				GC.KeepAlive (context);
			}
		}

		public unsafe bool IsLoaded {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.rewarded']/class[@name='RewardedAd']/method[@name='isLoaded' and count(parameter)=0]"
			[Register ("isLoaded", "()Z", "")]
			get {
				// Key in name.signature form; the peer member table resolves it to a method ID
				// once and reuses it.
				const string __id = "isLoaded.()Z";
				try {
					// Calls isLoaded on the Java object and returns its boolean unchanged.
					var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.rewarded']/class[@name='RewardedAd']/method[@name='destroy' and count(parameter)=0]"
		[Register ("destroy", "()V", "")]
		public unsafe void Destroy ()
		{
			// Forwards to the Java destroy method; nothing is released on the managed side here.
			const string __id = "destroy.()V";
			try {
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.rewarded']/class[@name='RewardedAd']/method[@name='loadAd' and count(parameter)=1 and parameter[1][@type='com.yandex.mobile.ads.common.AdRequest']]"
		[Register ("loadAd", "(Lcom/yandex/mobile/ads/common/AdRequest;)V", "")]
		public unsafe void LoadAd (global::Com.Yandex.Mobile.Ads.Common.AdRequest? adRequest)
		{
			const string __id = "loadAd.(Lcom/yandex/mobile/ads/common/AdRequest;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null request is sent as a zero handle, which Java sees as null.
				__args [0] = new JniArgumentValue ((adRequest == null) ? IntPtr.Zero : ((global::Java.Lang.Object) adRequest).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Keeps the request's peer alive until the call returns so its handle stays valid
				// during it.
				GC.KeepAlive (adRequest);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.rewarded']/class[@name='RewardedAd']/method[@name='setAdUnitId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setAdUnitId", "(Ljava/lang/String;)V", "")]
		public unsafe void SetAdUnitId (string adUnitId)
		{
			const string __id = "setAdUnitId.(Ljava/lang/String;)V";
			// The Java string local reference is created before the try, so the finally block has
			// one to delete even when the call throws.
			IntPtr native_adUnitId = JNIEnv.NewString (adUnitId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_adUnitId);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_adUnitId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.rewarded']/class[@name='RewardedAd']/method[@name='setRewardedAdEventListener' and count(parameter)=1 and parameter[1][@type='com.yandex.mobile.ads.rewarded.RewardedAdEventListener']]"
		[Register ("setRewardedAdEventListener", "(Lcom/yandex/mobile/ads/rewarded/RewardedAdEventListener;)V", "")]
		public unsafe void SetRewardedAdEventListener (global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListener? rewardedAdEventListener)
		{
			// The events below register their shared implementor through this same method and pass
			// null to it when their last handler is removed.
			const string __id = "setRewardedAdEventListener.(Lcom/yandex/mobile/ads/rewarded/RewardedAdEventListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((rewardedAdEventListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) rewardedAdEventListener).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (rewardedAdEventListener);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.yandex.mobile.ads.rewarded']/class[@name='RewardedAd']/method[@name='show' and count(parameter)=0]"
		[Register ("show", "()V", "")]
		public unsafe void Show ()
		{
			// Forwards to the Java show method with no arguments.
			const string __id = "show.()V";
			try {
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.yandex.mobile.ads.rewarded']/class[@name='RewardedAdEventListener']/method[@name='onAdClicked' and count(parameter)=0]"
		public event EventHandler AdClicked {
			// Adding the first handler to any of these events creates the implementor via
			// __CreateIRewardedAdEventListenerImplementor, stores it weakly and registers it with
			// SetRewardedAdEventListener; later adds only append to the existing implementor's
			// handler for the matching callback.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListener, global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor> (
						ref weak_implementor_SetRewardedAdEventListener,
						__CreateIRewardedAdEventListenerImplementor,
						SetRewardedAdEventListener,
						__h => __h.OnAdClickedHandler += value);
			}
			// Removes the handler, then asks __IsEmpty whether the implementor still has handlers
			// for any callback; only if none remain is the Java listener set to null and the weak
			// reference cleared. Removing when no implementor exists does nothing.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListener, global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor>(
						ref weak_implementor_SetRewardedAdEventListener,
						global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor.__IsEmpty,
						__v => SetRewardedAdEventListener (null),
						__h => __h.OnAdClickedHandler -= value);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.yandex.mobile.ads.rewarded']/class[@name='RewardedAdEventListener']/method[@name='onAdDismissed' and count(parameter)=0]"
		public event EventHandler AdDismissed {
			// Same shared implementor as AdClicked; this add only appends to its
			// dismissed-callback handler once the implementor exists.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListener, global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor> (
						ref weak_implementor_SetRewardedAdEventListener,
						__CreateIRewardedAdEventListenerImplementor,
						SetRewardedAdEventListener,
						__h => __h.OnAdDismissedHandler += value);
			}
			// Removing the last AdDismissed handler leaves the Java listener registered while any
			// other event still has handlers.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListener, global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor>(
						ref weak_implementor_SetRewardedAdEventListener,
						global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor.__IsEmpty,
						__v => SetRewardedAdEventListener (null),
						__h => __h.OnAdDismissedHandler -= value);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.yandex.mobile.ads.rewarded']/class[@name='RewardedAdEventListener']/method[@name='onAdFailedToLoad' and count(parameter)=1 and parameter[1][@type='com.yandex.mobile.ads.common.AdRequestError']]"
		public event EventHandler<global::Com.Yandex.Mobile.Ads.Rewarded.AdFailedToLoadEventArgs> AdFailedToLoad {
			// Typed handler whose arguments are AdFailedToLoadEventArgs, matching the one-argument
			// Java failure callback.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListener, global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor> (
						ref weak_implementor_SetRewardedAdEventListener,
						__CreateIRewardedAdEventListenerImplementor,
						SetRewardedAdEventListener,
						__h => __h.OnAdFailedToLoadHandler += value);
			}
			// Same removal rule as AdClicked: the Java listener is cleared only once every event's
			// handlers are gone.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListener, global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor>(
						ref weak_implementor_SetRewardedAdEventListener,
						global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor.__IsEmpty,
						__v => SetRewardedAdEventListener (null),
						__h => __h.OnAdFailedToLoadHandler -= value);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.yandex.mobile.ads.rewarded']/class[@name='RewardedAdEventListener']/method[@name='onAdLoaded' and count(parameter)=0]"
		public event EventHandler AdLoaded {
			// Registers the shared implementor with Java if no event had a handler yet, then
			// appends to its loaded-callback handler.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListener, global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor> (
						ref weak_implementor_SetRewardedAdEventListener,
						__CreateIRewardedAdEventListenerImplementor,
						SetRewardedAdEventListener,
						__h => __h.OnAdLoadedHandler += value);
			}
			// Unregisters the Java listener only when this was the last handler across all nine
			// events.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListener, global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor>(
						ref weak_implementor_SetRewardedAdEventListener,
						global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor.__IsEmpty,
						__v => SetRewardedAdEventListener (null),
						__h => __h.OnAdLoadedHandler -= value);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.yandex.mobile.ads.rewarded']/class[@name='RewardedAdEventListener']/method[@name='onAdShown' and count(parameter)=0]"
		public event EventHandler AdShown {
			// Appends to the implementor's shown-callback handler; no new Java registration
			// happens while the implementor is alive.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListener, global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor> (
						ref weak_implementor_SetRewardedAdEventListener,
						__CreateIRewardedAdEventListenerImplementor,
						SetRewardedAdEventListener,
						__h => __h.OnAdShownHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListener, global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor>(
						ref weak_implementor_SetRewardedAdEventListener,
						global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor.__IsEmpty,
						__v => SetRewardedAdEventListener (null),
						__h => __h.OnAdShownHandler -= value);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.yandex.mobile.ads.rewarded']/class[@name='RewardedAdEventListener']/method[@name='onImpression' and count(parameter)=1 and parameter[1][@type='com.yandex.mobile.ads.common.ImpressionData']]"
		public event EventHandler<global::Com.Yandex.Mobile.Ads.Rewarded.ImpressionEventArgs> Impression {
			// Handlers receive ImpressionEventArgs, whose P0 carries the impression data.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListener, global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor> (
						ref weak_implementor_SetRewardedAdEventListener,
						__CreateIRewardedAdEventListenerImplementor,
						SetRewardedAdEventListener,
						__h => __h.OnImpressionHandler += value);
			}
			// Removal follows the shared __IsEmpty check, so other events keep the Java listener
			// in place.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListener, global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor>(
						ref weak_implementor_SetRewardedAdEventListener,
						global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor.__IsEmpty,
						__v => SetRewardedAdEventListener (null),
						__h => __h.OnImpressionHandler -= value);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.yandex.mobile.ads.rewarded']/class[@name='RewardedAdEventListener']/method[@name='onLeftApplication' and count(parameter)=0]"
		public event EventHandler LeftApplication {
			// Joins the same implementor as the other events; only the left-application handler
			// list changes.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListener, global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor> (
						ref weak_implementor_SetRewardedAdEventListener,
						__CreateIRewardedAdEventListenerImplementor,
						SetRewardedAdEventListener,
						__h => __h.OnLeftApplicationHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListener, global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor>(
						ref weak_implementor_SetRewardedAdEventListener,
						global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor.__IsEmpty,
						__v => SetRewardedAdEventListener (null),
						__h => __h.OnLeftApplicationHandler -= value);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.yandex.mobile.ads.rewarded']/class[@name='RewardedAdEventListener']/method[@name='onReturnedToApplication' and count(parameter)=0]"
		public event EventHandler ReturnedToApplication {
			// Subscribing here alone is enough to register the Java listener when no other event
			// has handlers.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListener, global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor> (
						ref weak_implementor_SetRewardedAdEventListener,
						__CreateIRewardedAdEventListenerImplementor,
						SetRewardedAdEventListener,
						__h => __h.OnReturnedToApplicationHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListener, global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor>(
						ref weak_implementor_SetRewardedAdEventListener,
						global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor.__IsEmpty,
						__v => SetRewardedAdEventListener (null),
						__h => __h.OnReturnedToApplicationHandler -= value);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.yandex.mobile.ads.rewarded']/class[@name='RewardedAdEventListener']/method[@name='onRewarded' and count(parameter)=1 and parameter[1][@type='com.yandex.mobile.ads.rewarded.Reward']]"
		public event EventHandler<global::Com.Yandex.Mobile.Ads.Rewarded.RewardedEventArgs> Rewarded {
			// Handlers receive RewardedEventArgs for the one-argument reward callback.
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListener, global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor> (
						ref weak_implementor_SetRewardedAdEventListener,
						__CreateIRewardedAdEventListenerImplementor,
						SetRewardedAdEventListener,
						__h => __h.OnRewardedHandler += value);
			}
			// The last handler removed from any of the nine events, this one included, is what
			// sets the Java listener to null.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListener, global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor>(
						ref weak_implementor_SetRewardedAdEventListener,
						global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor.__IsEmpty,
						__v => SetRewardedAdEventListener (null),
						__h => __h.OnRewardedHandler -= value);
			}
		}

		/// <summary>
		/// Factory passed to every add accessor; each call builds a new implementor bound to this
		/// ad, and it runs only when no live implementor is held.
		/// </summary>
		global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor __CreateIRewardedAdEventListenerImplementor ()
		{
			return new global::Com.Yandex.Mobile.Ads.Rewarded.IRewardedAdEventListenerImplementor (this);
		}
	}
}
