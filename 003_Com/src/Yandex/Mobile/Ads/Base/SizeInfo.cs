/*
 * Binds a Java parcelable size object that is built from width, height and a size type, or rebuilt
 * from a Parcel. Its integer queries are forwarded nonvirtually through one shared member table,
 * and some of them take an Android Context. C and D each exist with and without a Context, and JNI
 * tells the overloads apart only by signature. Equals, GetHashCode and ToString are sealed
 * overrides that delegate to the Java equals, hashCode and toString, so equality and text always
 * come from the Java object.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Base
{
    [Register("com/yandex/mobile/ads/base/SizeInfo", DoNotGenerateAcw = true)]
    public class SizeInfo : Java.Lang.Object, IParcelable {
        /// <summary>
        /// All member lookups below go through this table, so each signature string must match the
        /// Java class exactly.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/yandex/mobile/ads/base/SizeInfo", typeof(SizeInfo));

        [Register("CREATOR")]
        public static IParcelableCreator Creator {
            get {
                return GetObject<IParcelableCreator>(_members.StaticFields.GetObjectValue("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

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
        /// Wraps an existing Java instance; transfer states whether this peer takes over the
        /// reference.
        /// </summary>
        protected SizeInfo(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
        }

        [Register(".ctor", "(Landroid/os/Parcel;)V", "")]
        protected unsafe SizeInfo(Parcel parcel) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
            if (Handle != IntPtr.Zero) {
                return;
            }
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(parcel == null ? IntPtr.Zero : parcel.Handle);
                JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("(Landroid/os/Parcel;)V", GetType(), args);
                SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Landroid/os/Parcel;)V", this, args);
            } finally {
                GC.KeepAlive(parcel);
            }
        }

        [Register(".ctor", "(III)V", "")]
        public unsafe SizeInfo(int width, int height, int sizeType) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
            if (Handle != IntPtr.Zero) {
                return;
            }
            JniArgumentValue* args = stackalloc JniArgumentValue[3];
            args[0] = new JniArgumentValue(width);
            args[1] = new JniArgumentValue(height);
            args[2] = new JniArgumentValue(sizeType);
            // As with the Parcel constructor, the handle is set between the start and finish steps
            // so the finishing step sees this bound peer.
            JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("(III)V", GetType(), args);
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("(III)V", this, args);
        }

        [Register("a", "(Landroid/content/Context;)I", "")]
        public unsafe int A(Context context) {
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(context == null ? IntPtr.Zero : context.Handle);
                return _members.InstanceMethods.InvokeNonvirtualInt32Method("a.(Landroid/content/Context;)I", this, args);
            } finally {
                GC.KeepAlive(context);
            }
        }

        [Register("b", "(Landroid/content/Context;)I", "")]
        public unsafe int B(Context context) {
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(context == null ? IntPtr.Zero : context.Handle);
                return _members.InstanceMethods.InvokeNonvirtualInt32Method("b.(Landroid/content/Context;)I", this, args);
            } finally {
                GC.KeepAlive(context);
            }
        }

        [Register("c", "()I", "")]
        public unsafe int C() {
            // This overload and C(Context) call two distinct Java methods that differ only in
            // signature, so each string must stay matched to its overload.
            return _members.InstanceMethods.InvokeNonvirtualInt32Method("c.()I", this, null);
        }

        [Register("c", "(Landroid/content/Context;)I", "")]
        public unsafe int C(Context context) {
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(context == null ? IntPtr.Zero : context.Handle);
                return _members.InstanceMethods.InvokeNonvirtualInt32Method("c.(Landroid/content/Context;)I", this, args);
            } finally {
                GC.KeepAlive(context);
            }
        }

        [Register("d", "()I", "")]
        public unsafe int D() {
            return _members.InstanceMethods.InvokeNonvirtualInt32Method("d.()I", this, null);
        }

        /// <summary>
        /// Same pattern as C(Context), forwarded to the Java d that takes a Context.
        /// </summary>
        [Register("d", "(Landroid/content/Context;)I", "")]
        public unsafe int D(Context context) {
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(context == null ? IntPtr.Zero : context.Handle);
                return _members.InstanceMethods.InvokeNonvirtualInt32Method("d.(Landroid/content/Context;)I", this, args);
            } finally {
                GC.KeepAlive(context);
            }
        }

        [Register("describeContents", "()I", "")]
        public unsafe int DescribeContents() {
            return _members.InstanceMethods.InvokeNonvirtualInt32Method("describeContents.()I", this, null);
        }

        [Register("e", "()I", "")]
        public unsafe int E() {
            return _members.InstanceMethods.InvokeNonvirtualInt32Method("e.()I", this, null);
        }

        [Register("equals", "(Ljava/lang/Object;)Z", "")]
        public sealed override unsafe bool Equals(Java.Lang.Object other) {
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(other == null ? IntPtr.Zero : other.Handle);
                return _members.InstanceMethods.InvokeNonvirtualBooleanMethod("equals.(Ljava/lang/Object;)Z", this, args);
            } finally {
                GC.KeepAlive(other);
            }
        }

        [Register("hashCode", "()I", "")]
        public sealed override unsafe int GetHashCode() {
            // Uses the Java hashCode, so hashing agrees with the Java-side equality above.
            return _members.InstanceMethods.InvokeNonvirtualInt32Method("hashCode.()I", this, null);
        }

        [Register("toString", "()Ljava/lang/String;", "")]
        public sealed override unsafe string ToString() {
            // The Java string is converted to a managed string and its local reference is
            // released.
            return JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod("toString.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
        public unsafe void WriteToParcel(Parcel parcel, [GeneratedEnum] ParcelableWriteFlags flags) {
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(parcel == null ? IntPtr.Zero : parcel.Handle);
                args[1] = new JniArgumentValue((int)flags);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod("writeToParcel.(Landroid/os/Parcel;I)V", this, args);
            } finally {
                GC.KeepAlive(parcel);
            }
        }
    }
}
