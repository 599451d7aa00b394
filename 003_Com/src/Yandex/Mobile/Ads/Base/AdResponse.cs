/*
 * Exposes a Java ad response object to managed code as a parcelable peer. Every member forwards
 * through JNI to a member of the registered Java class, which it finds by name and signature in
 * one shared member table. Static properties read Java static fields. Instance getters call Java
 * methods nonvirtually and wrap the returned local reference as a managed string, list, map, boxed
 * number or peer object. A peer either wraps an existing Java handle or runs the Java constructor
 * that takes a Parcel. Apart from that handle, no state is kept on the managed side.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Android.OS;
using Android.Runtime;
using Java.Interop;

namespace Com.Yandex.Mobile.Ads.Base {
    /// <summary>
    /// DoNotGenerateAcw means no Java wrapper class is generated, so the Java class must already
    /// exist at run time. JavaTypeParameters records that the Java type has one type parameter, T,
    /// which the managed class itself does not carry.
    /// </summary>
    [Register("com/yandex/mobile/ads/base/AdResponse", DoNotGenerateAcw = true)]
    [JavaTypeParameters(new string[] { "T" })]
    public class AdResponse : Java.Lang.Object, IParcelable {
        // The table caches the Java class and its member IDs by signature string, and every member
        // below resolves its target through it. A signature that does not match the Java class
        // fails only when that member is called, not at compile time.
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/yandex/mobile/ads/base/AdResponse", typeof(AdResponse));

        [Register("CREATOR")]
        public static IParcelableCreator Creator {
            get {
                // The static field is read again on every access, not cached. TransferLocalRef
                // hands the local reference from the field read to the wrapper, so no reference is
                // leaked.
                return GetObject<IParcelableCreator>(_members.StaticFields.GetObjectValue("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("M")]
        public static Java.Lang.Integer M {
            get {
                // M is a boxed Java Integer read fresh on each access, so it is null whenever the
                // Java field holds null.
                return GetObject<Java.Lang.Integer>(_members.StaticFields.GetObjectValue("M.Ljava/lang/Integer;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Raw JNI class handle owned by the shared table; callers must not delete it.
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

        // Wraps a Java object that already exists; transfer states whether this peer takes over
        // the reference it is given.
        protected AdResponse(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
        }

        [Register(".ctor", "(Landroid/os/Parcel;)V", "")]
        protected unsafe AdResponse(Parcel parcel) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {
            if (Handle != IntPtr.Zero) {
                return;
            }
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null parcel is passed to Java as a null reference instead of failing here.
                args[0] = new JniArgumentValue(parcel == null ? IntPtr.Zero : parcel.Handle);
                // GetType() lets a managed subclass be created differently from this exact type.
                // SetHandle must run between the start and finish steps because
                // FinishCreateInstance needs this peer already bound to the new reference.
                JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("(Landroid/os/Parcel;)V", GetType(), args);
                SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Landroid/os/Parcel;)V", this, args);
            } finally {
                // Only the raw handle was copied into args, so the managed Parcel is kept alive
                // until the JNI calls return.
                GC.KeepAlive(parcel);
            }
        }

        [Register("A", "()Ljava/lang/String;", "")]
        public unsafe string A() {
            // Every getter below has this shape: a nonvirtual call with no arguments, whose result
            // is converted and whose local reference is released. A Java null string comes back as
            // null.
            return JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod("A.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("B", "()Ljava/lang/Object;", "")]
        public unsafe Java.Lang.Object B() {
            return GetObject<Java.Lang.Object>(_members.InstanceMethods.InvokeNonvirtualObjectMethod("B.()Ljava/lang/Object;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("c", "()Ljava/util/List;", "")]
        public unsafe IList<string> C() {
            // Wraps the returned java.util.List as an IList of strings.
            return JavaList<string>.FromJniHandle(_members.InstanceMethods.InvokeNonvirtualObjectMethod("c.()Ljava/util/List;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("d", "()I", "")]
        public unsafe int D() {
            // An int result comes back as a primitive, so there is no reference to release.
            return _members.InstanceMethods.InvokeNonvirtualInt32Method("d.()I", this, null);
        }

        [Register("describeContents", "()I", "")]
        public unsafe int DescribeContents() {
            // Part of the Parcelable contract; the value comes from the Java describeContents.
            return _members.InstanceMethods.InvokeNonvirtualInt32Method("describeContents.()I", this, null);
        }

        [Register("e", "()Ljava/lang/String;", "")]
        public unsafe string E() {
            return JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod("e.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("f", "()Ljava/util/List;", "")]
        public unsafe IList<Java.Lang.Long> F() {
            // Elements arrive as boxed Java Long objects, not as C# long values.
            return JavaList<Java.Lang.Long>.FromJniHandle(_members.InstanceMethods.InvokeNonvirtualObjectMethod("f.()Ljava/util/List;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("g", "()I", "")]
        public unsafe int G() {
            return _members.InstanceMethods.InvokeNonvirtualInt32Method("g.()I", this, null);
        }

        [Register("h", "()I", "")]
        public unsafe int H() {
            return _members.InstanceMethods.InvokeNonvirtualInt32Method("h.()I", this, null);
        }

        [Register("i", "()Ljava/util/List;", "")]
        public unsafe IList<string> I() {
            return JavaList<string>.FromJniHandle(_members.InstanceMethods.InvokeNonvirtualObjectMethod("i.()Ljava/util/List;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("j", "()Ljava/lang/String;", "")]
        public unsafe string J() {
            return JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod("j.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("k", "()Ljava/util/List;", "")]
        public unsafe IList<string> K() {
            return JavaList<string>.FromJniHandle(_members.InstanceMethods.InvokeNonvirtualObjectMethod("k.()Ljava/util/List;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("l", "()Ljava/lang/String;", "")]
        public unsafe string L() {
            return JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod("l.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("n", "()Ljava/lang/String;", "")]
        public unsafe string N() {
            return JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod("n.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("o", "()Ljava/lang/String;", "")]
        public unsafe string O() {
            return JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod("o.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("p", "()Ljava/util/List;", "")]
        public unsafe IList<Java.Lang.Integer> P() {
            // Elements are boxed Java Integer objects.
            return JavaList<Java.Lang.Integer>.FromJniHandle(_members.InstanceMethods.InvokeNonvirtualObjectMethod("p.()Ljava/util/List;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("q", "()I", "")]
        public unsafe int Q() {
            return _members.InstanceMethods.InvokeNonvirtualInt32Method("q.()I", this, null);
        }

        [Register("r", "()Ljava/util/Map;", "")]
        public unsafe IDictionary<string, Java.Lang.Object> R() {
            // Wraps the returned java.util.Map with string keys and Java object values, so callers
            // must cast the values themselves.
            return JavaDictionary<string, Java.Lang.Object>.FromJniHandle(_members.InstanceMethods.InvokeNonvirtualObjectMethod("r.()Ljava/util/Map;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("s", "()Ljava/util/List;", "")]
        public unsafe IList<string> S() {
            return JavaList<string>.FromJniHandle(_members.InstanceMethods.InvokeNonvirtualObjectMethod("s.()Ljava/util/List;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("t", "()Ljava/lang/Long;", "")]
        public unsafe Java.Lang.Long T() {
            // Returns a boxed Long, so a Java null shows up here as null rather than 0.
            return GetObject<Java.Lang.Long>(_members.InstanceMethods.InvokeNonvirtualObjectMethod("t.()Ljava/lang/Long;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("v", "()Ljava/lang/String;", "")]
        public unsafe string V() {
            return JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod("v.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("w", "()Ljava/lang/String;", "")]
        public unsafe string W() {
            return JNIEnv.GetString(_members.InstanceMethods.InvokeNonvirtualObjectMethod("w.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
        public unsafe void WriteToParcel(Parcel parcel, [GeneratedEnum] ParcelableWriteFlags flags) {
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(parcel == null ? IntPtr.Zero : parcel.Handle);
                // The enum is cast to int because the JNI signature takes a plain int.
                args[1] = new JniArgumentValue((int)flags);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod("writeToParcel.(Landroid/os/Parcel;I)V", this, args);
            } finally {
                GC.KeepAlive(parcel);
            }
        }

        [Register("x", "()Lcom/yandex/mobile/ads/base/tracker/interaction/model/FalseClick;", "")]
        public unsafe Com.Yandex.Mobile.Ads.Base.Tracker.Interaction.Model.FalseClick X() {
            // The result is wrapped as a typed managed peer; a null Java result gives null.
            return GetObject<Com.Yandex.Mobile.Ads.Base.Tracker.Interaction.Model.FalseClick>(_members.InstanceMethods.InvokeNonvirtualObjectMethod("x.()Lcom/yandex/mobile/ads/base/tracker/interaction/model/FalseClick;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("y", "()Lcom/yandex/mobile/ads/common/AdImpressionData;", "")]
        public unsafe Com.Yandex.Mobile.Ads.Common.AdImpressionData Y() {
            return GetObject<Com.Yandex.Mobile.Ads.Common.AdImpressionData>(_members.InstanceMethods.InvokeNonvirtualObjectMethod("y.()Lcom/yandex/mobile/ads/common/AdImpressionData;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("z", "()Lcom/yandex/mobile/ads/base/model/MediationData;", "")]
        public unsafe Com.Yandex.Mobile.Ads.Base.Model.MediationData Z() {
            return GetObject<Com.Yandex.Mobile.Ads.Base.Model.MediationData>(_members.InstanceMethods.InvokeNonvirtualObjectMethod("z.()Lcom/yandex/mobile/ads/base/model/MediationData;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }
    }
}
