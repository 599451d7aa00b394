/*
 * Describes an adapter by three strings: adapter version, network name and network SDK version.
 * The info object has no public constructor, so C# code creates a Builder, calls its setters and
 * then calls Build to get the info object that Java produced, wrapped in C#. The three properties
 * read the values back through Java getters. Every setter and getter call crosses into Java, and
 * no value is cached on the C# side.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Monetization.Ads.Mediation.Base {

	/// <java-name>com/monetization/ads/mediation/base/MediatedAdapterInfo</java-name>
	[global::Android.Runtime.Register ("com/monetization/ads/mediation/base/MediatedAdapterInfo", DoNotGenerateAcw=true)]
	public sealed class MediatedAdapterInfo : global::Java.Lang.Object {

		/// <summary>
		/// Java class handle, taken from _members like ThresholdClass.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the same static table on every call, so all instances of this type share one set
		/// of resolved Java members.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// ThresholdType and ThresholdClass both come from _members, so they always name the same
		/// Java class and managed type.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when a Java reference to an existing info object is wrapped, which is the kind of
		/// wrapping Build performs through GetObject.
		/// </summary>
		internal MediatedAdapterInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The JNI class name must match the Java class exactly, because the lookup of every method
		/// id below starts from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/monetization/ads/mediation/base/MediatedAdapterInfo", typeof (MediatedAdapterInfo));

		/// <summary>
		/// A nested Java class, hence $Builder in its JNI name; it is the only public way in this
		/// file to obtain an info object.
		/// </summary>
		[global::Android.Runtime.Register ("com/monetization/ads/mediation/base/MediatedAdapterInfo$Builder", DoNotGenerateAcw=true)]
		public sealed class Builder : global::Java.Lang.Object {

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
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/monetization/ads/mediation/base/MediatedAdapterInfo$Builder", typeof (MediatedAdapterInfo.Builder));

			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when a Java object is already attached to this wrapper.
				if (Handle != IntPtr.Zero)
					return;

				// Creates the Java builder through its no-argument constructor and hands the new
				// local reference to this wrapper between the start and finish steps.
				var __result = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			[global::Android.Runtime.Register ("build", "()Lcom/monetization/ads/mediation/base/MediatedAdapterInfo;", "")]
			public unsafe global::Com.Monetization.Ads.Mediation.Base.MediatedAdapterInfo? Build ()
			{
				const string __id = "build.()Lcom/monetization/ads/mediation/base/MediatedAdapterInfo;";
				// Build returns a Java reference, and GetObject wraps it as an info object and
				// takes over that reference through TransferLocalRef, so it is not leaked.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Base.MediatedAdapterInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[global::Android.Runtime.Register ("setAdapterVersion", "(Ljava/lang/String;)Lcom/monetization/ads/mediation/base/MediatedAdapterInfo$Builder;", "")]
			public unsafe global::Com.Monetization.Ads.Mediation.Base.MediatedAdapterInfo.Builder? SetAdapterVersion (string? adapterVersion)
			{
				const string __id = "setAdapterVersion.(Ljava/lang/String;)Lcom/monetization/ads/mediation/base/MediatedAdapterInfo$Builder;";
				// The argument becomes a Java string local reference, and the finally block
				// deletes it after the call, also when the call throws, so repeated setter calls
				// do not pile up local references.
				IntPtr native_adapterVersion = JNIEnv.NewString (adapterVersion);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_adapterVersion);
					// The setter returns a builder reference, which is wrapped and returned so
					// that calls can be chained, as in new
					// Builder().SetNetworkName(n).SetAdapterVersion(v).Build().
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Base.MediatedAdapterInfo.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_adapterVersion);
				}
			}

			[global::Android.Runtime.Register ("setNetworkName", "(Ljava/lang/String;)Lcom/monetization/ads/mediation/base/MediatedAdapterInfo$Builder;", "")]
			public unsafe global::Com.Monetization.Ads.Mediation.Base.MediatedAdapterInfo.Builder? SetNetworkName (string? networkName)
			{
				const string __id = "setNetworkName.(Ljava/lang/String;)Lcom/monetization/ads/mediation/base/MediatedAdapterInfo$Builder;";
				// Same steps as SetAdapterVersion: convert the string to a local reference, make a
				// one-argument call, wrap the returned builder and delete the string reference in
				// finally.
				IntPtr native_networkName = JNIEnv.NewString (networkName);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_networkName);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Base.MediatedAdapterInfo.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_networkName);
				}
			}

			[global::Android.Runtime.Register ("setNetworkSdkVersion", "(Ljava/lang/String;)Lcom/monetization/ads/mediation/base/MediatedAdapterInfo$Builder;", "")]
			public unsafe global::Com.Monetization.Ads.Mediation.Base.MediatedAdapterInfo.Builder? SetNetworkSdkVersion (string? networkSdkVersion)
			{
				const string __id = "setNetworkSdkVersion.(Ljava/lang/String;)Lcom/monetization/ads/mediation/base/MediatedAdapterInfo$Builder;";
				// The three setters differ only in the Java method they call.
				IntPtr native_networkSdkVersion = JNIEnv.NewString (networkSdkVersion);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_networkSdkVersion);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Base.MediatedAdapterInfo.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_networkSdkVersion);
				}
			}

		}

		public unsafe string? AdapterVersion {
			[global::Android.Runtime.Register ("getAdapterVersion", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getAdapterVersion.()Ljava/lang/String;";
				// Each read calls the Java getter again and converts the result, and GetString
				// releases the returned local reference.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe string? NetworkName {
			[global::Android.Runtime.Register ("getNetworkName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getNetworkName.()Ljava/lang/String;";
				// No value is stored on the C# side, so a read always reflects what the Java
				// object currently returns.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe string? NetworkSdkVersion {
			[global::Android.Runtime.Register ("getNetworkSdkVersion", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getNetworkSdkVersion.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
