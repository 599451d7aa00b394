/*
 * Binds a Java ResultReceiver subclass so that managed code can create it with a Handler and pass
 * results into it. The class is sealed and has no logic of its own. Its constructor runs the Java
 * constructor through JNI, and OnReceiveResult forwards the result code and Bundle to the Java
 * method nonvirtually.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.OS;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Base {
    [Register("com/yandex/mobile/ads/base/AdResultReceiver", DoNotGenerateAcw = true)]
    public sealed class AdResultReceiver : ResultReceiver {
        /// <summary>
        /// Shared JNI member table; the constructor and OnReceiveResult look up their Java targets
        /// by signature through it.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/yandex/mobile/ads/base/AdResultReceiver", typeof(AdResultReceiver));

        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers {
            get {
                return _members;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType {
            get {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Used when an existing Java receiver reaches managed code; transfer states whether this
        /// peer takes over the reference.
        /// </summary>
        internal AdResultReceiver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
        }

        [Register(".ctor", "(Landroid/os/Handler;)V", "")]
        public unsafe AdResultReceiver(Handler handler) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
            if (Handle != IntPtr.Zero) {
                return;
            }
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(handler == null ? IntPtr.Zero : handler.Handle);
                JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("(Landroid/os/Handler;)V", GetType(), args);
                SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Landroid/os/Handler;)V", this, args);
            } finally {
                // Keeps the Handler alive until construction returns, because only its raw handle
                // was passed.
                GC.KeepAlive(handler);
            }
        }

        [Register("onReceiveResult", "(ILandroid/os/Bundle;)V", "")]
        public unsafe void OnReceiveResult(int resultCode, Bundle resultData) {
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(resultCode);
                args[1] = new JniArgumentValue(resultData == null ? IntPtr.Zero : resultData.Handle);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod("onReceiveResult.(ILandroid/os/Bundle;)V", this, args);
            } finally {
                GC.KeepAlive(resultData);
            }
        }
    }
}
