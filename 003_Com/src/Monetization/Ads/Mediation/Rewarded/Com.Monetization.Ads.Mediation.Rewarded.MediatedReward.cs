/*
 * Managed wrapper for the Java MediatedReward class, which carries an integer amount and a type
 * string. The public constructor creates the Java object through JNI and binds it to this
 * instance, while the internal constructor wraps an existing reference. Both properties call the
 * Java getters on every access; the managed side caches no values.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;


namespace Com.Monetization.Ads.Mediation.Rewarded {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.monetization.ads.mediation.rewarded']/class[@name='MediatedReward']"
	[global::Android.Runtime.Register ("com/monetization/ads/mediation/rewarded/MediatedReward", DoNotGenerateAcw=true)]
	public sealed class MediatedReward : global::Java.Lang.Object {

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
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

		/// <summary>
		/// Peer members for the Java class, used by the constructor and both getters; class_ref and
		/// ThresholdClass read the class handle from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/monetization/ads/mediation/rewarded/MediatedReward", typeof (MediatedReward));

		/// <summary>
		/// Declared with new, so it hides the inherited member of the same name and returns this
		/// class's Java class handle.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer decides whether this wrapper takes ownership
		/// of it.
		/// </summary>
		internal MediatedReward (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.monetization.ads.mediation.rewarded']/class[@name='MediatedReward']/constructor[@name='MediatedReward' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(ILjava/lang/String;)V", "")]
		public unsafe MediatedReward (int amount, string type) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes IntPtr.Zero, so Handle is normally zero here and the Java
			// object is built below. If a handle is already set, the constructor returns without
			// creating a second object.
			if (Handle != IntPtr.Zero)
				return;

			// Converts type into a Java string local reference, which the finally block deletes
			// whether or not construction throws.
			IntPtr native_type = JNIEnv.NewString (type);
			try {
				const string __id = "(ILjava/lang/String;)V";
				// Argument order must match the signature: the int amount first, then the String
				// type.
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (amount);
				__args [1] = new JniArgumentValue (native_type);
				// Creates the Java object for this instance's runtime type. SetHandle takes
				// ownership of the returned local reference before FinishCreateInstance runs, so
				// the peer already has its handle at that point.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_type);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.rewarded']/class[@name='MediatedReward']/method[@name='getAmount' and count(parameter)=0]"
		public unsafe int Amount {
			[global::Android.Runtime.Register ("getAmount", "()I", "")]
			get {
				const string __id = "getAmount.()I";
				// Calls getAmount on the Java object each time the property is read.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.monetization.ads.mediation.rewarded']/class[@name='MediatedReward']/method[@name='getType' and count(parameter)=0]"
		public unsafe string? Type {
			[global::Android.Runtime.Register ("getType", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getType.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// The local string reference is passed with TransferLocalRef, so it is released
				// once it has been converted to a .NET string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
