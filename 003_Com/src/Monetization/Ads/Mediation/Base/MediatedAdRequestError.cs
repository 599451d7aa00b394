/*
 * Wraps a Java error object that carries an integer code and an optional text description. C# code
 * builds one with the public constructor, which creates the Java object and binds it to this
 * wrapper, while errors received from Java are wrapped through the internal handle constructor.
 * The nested Code class holds the integer values, and GetCode and Description read the fields back
 * by calling the Java getters. Each class resolves its Java class and methods through its own
 * static _members table.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Monetization.Ads.Mediation.Base {

	/// <java-name>com/monetization/ads/mediation/base/MediatedAdRequestError</java-name>
	[global::Android.Runtime.Register ("com/monetization/ads/mediation/base/MediatedAdRequestError", DoNotGenerateAcw=true)]
	public sealed class MediatedAdRequestError : global::Java.Lang.Object {

		/// <summary>
		/// Raw handle of the Java class, read from the same _members table that the other members
		/// use.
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
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this wrapper takes over
		/// the given reference.
		/// </summary>
		internal MediatedAdRequestError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Resolves the Java class by its JNI name once per type, and JniPeerMembers,
		/// ThresholdClass and every method call below go through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/monetization/ads/mediation/base/MediatedAdRequestError", typeof (MediatedAdRequestError));

		/// <summary>
		/// The $ in the JNI name marks a Java nested class, which is why this C# class is nested
		/// too.
		/// </summary>
		[global::Android.Runtime.Register ("com/monetization/ads/mediation/base/MediatedAdRequestError$Code", DoNotGenerateAcw=true)]
		public sealed class Code : global::Java.Lang.Object {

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

			internal Code (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/monetization/ads/mediation/base/MediatedAdRequestError$Code", typeof (MediatedAdRequestError.Code));

			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Code () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If a Java object is already attached to this wrapper, the constructor returns
				// without creating a second one.
				if (Handle != IntPtr.Zero)
					return;

				// The new Java object's local reference is handed to the wrapper between the start
				// and finish steps, so the wrapper holds it once construction completes.
				var __result = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			/// <summary>
			/// Codes are plain ints to compare with GetCode's result; for example, a returned 4
			/// equals NoFill. UnknownError is 0 and the others run from 1 to 5.
			/// </summary>
			[global::Android.Runtime.Register ("INTERNAL_ERROR")]
			public const int InternalError = (int) 1;

			[global::Android.Runtime.Register ("INVALID_REQUEST")]
			public const int InvalidRequest = (int) 2;

			[global::Android.Runtime.Register ("NETWORK_ERROR")]
			public const int NetworkError = (int) 3;

			[global::Android.Runtime.Register ("NO_FILL")]
			public const int NoFill = (int) 4;

			[global::Android.Runtime.Register ("SYSTEM_ERROR")]
			public const int SystemError = (int) 5;

			[global::Android.Runtime.Register ("UNKNOWN_ERROR")]
			public const int UnknownError = (int) 0;
		}

		[global::Android.Runtime.Register (".ctor", "(ILjava/lang/String;)V", "")]
		public unsafe MediatedAdRequestError (int code, string? description) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The description becomes a Java string local reference, and the finally block deletes
			// it whether or not construction throws, so the JNI local reference table does not
			// keep growing.
			IntPtr native_description = JNIEnv.NewString (description);
			try {
				// Arguments follow the order of the signature (ILjava/lang/String;)V, with the int
				// first and the string second. For example, code 3 with "timeout" gives args[0]=3
				// and args[1]=the string reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (code);
				__args [1] = new JniArgumentValue (native_description);
				var __result = _members.InstanceMethods.StartCreateInstance ("(ILjava/lang/String;)V", this.GetType (), __args);
				SetHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(ILjava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_description);
			}
		}

		public unsafe string? Description {
			[global::Android.Runtime.Register ("getDescription", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getDescription.()Ljava/lang/String;";
				// The getter is looked up by name plus signature, and GetString turns the returned
				// reference into a C# string and releases it because of TransferLocalRef.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("getCode", "()I", "")]
		public unsafe int GetCode ()
		{
			const string __id = "getCode.()I";
			// An int result is returned directly and needs no reference cleanup, unlike the string
			// getter.
			var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			return __rm;
		}

	}
}
