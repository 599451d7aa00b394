// Stand-in for the Java.Lang and Java.Interop parts of Mono.Android that the ads binding (003) and
// the Android head (002) call. There is no Java here: a peer's handle is a number that names it in
// the in-memory table of Android.Runtime.JNIEnv, and every call into Java returns the default.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public class Object : IJavaObject, IJavaPeerable, IDisposable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));

        public Object()
        {
            SetHandle(JNIEnv.NewInstance(JNIEnv.ClassNameOf(GetType())), JniHandleOwnership.TransferLocalRef);
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle != IntPtr.Zero)
                SetHandle(handle, transfer);
        }

        public IntPtr Handle { get; private set; }

        public JniObjectReference PeerReference
        {
            get { return new JniObjectReference(Handle); }
        }

        public virtual JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        protected virtual IntPtr ThresholdClass
        {
            get { return JniPeerMembers.JniPeerType.PeerReference.Handle; }
        }

        protected virtual Type ThresholdType
        {
            get { return JniPeerMembers.ManagedPeerType; }
        }

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            if (Handle != IntPtr.Zero)
                JNIEnv.Unregister(Handle, this);
            Handle = value;
            if (value != IntPtr.Zero)
                JNIEnv.Register(value, this);
        }

        /// <summary>
        /// Ignores transfer and gives only a peer already registered under the handle, else null;
        /// Mono.Android instead makes a new managed peer for a handle it has not seen.
        /// </summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class
        {
            return JNIEnv.Lookup(handle) as T;
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class
        {
            return GetObject<T>(handle, transfer);
        }

        /// <summary>
        /// Compares handles, where Mono.Android calls the Java object's equals method.
        /// </summary>
        public virtual bool Equals(Object obj)
        {
            return ReferenceEquals(this, obj) || (obj != null && Handle != IntPtr.Zero && obj.Handle == Handle);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            SetHandle(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
        }
    }

    /// <summary>
    /// Like Long below, it lacks the value constructor and the value getter (IntValue, LongValue)
    /// that the Mono.Android classes offer.
    /// </summary>
    [Register("java/lang/Integer", DoNotGenerateAcw = true)]
    public sealed class Integer : Object
    {
        public Integer(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    [Register("java/lang/Long", DoNotGenerateAcw = true)]
    public sealed class Long : Object
    {
        public Long(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    // Carries a managed exception to Java APIs that take a Throwable.
    [Register("java/lang/Throwable", DoNotGenerateAcw = true)]
    public class Throwable : Object
    {
        /// <summary>
        /// Throwable here is a Java.Lang.Object peer; in Mono.Android it derives from
        /// System.Exception, so it can be thrown and caught.
        /// </summary>
        readonly Exception exception;

        Throwable(Exception exception)
        {
            this.exception = exception;
        }

        public string Message
        {
            get { return exception?.Message; }
        }

        public static Throwable FromException(Exception e)
        {
            return e == null ? null : new Throwable(e);
        }

        public override string ToString()
        {
            return exception?.ToString() ?? base.ToString();
        }
    }
}

namespace Java.Interop
{
    public interface IJavaPeerable : IDisposable
    {
        JniObjectReference PeerReference { get; }
        JniPeerMembers JniPeerMembers { get; }
    }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }
    }

    // One argument of a call into Java: an int or a reference.
    public struct JniArgumentValue
    {
        readonly long value;

        public JniArgumentValue(int value)
        {
            this.value = value;
        }

        public JniArgumentValue(IntPtr value)
        {
            this.value = (long)value;
        }
    }

    public sealed class JniType
    {
        internal JniType(string name)
        {
            Name = name;
            PeerReference = new JniObjectReference(JNIEnv.FindClass(name));
        }

        public string Name { get; }
        public JniObjectReference PeerReference { get; }
    }

    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            JniPeerType = new JniType(jniPeerTypeName);
            InstanceMethods = new JniInstanceMethods(this);
            StaticFields = new JniStaticFields();
        }

        public string JniPeerTypeName { get; }
        public Type ManagedPeerType { get; }
        public JniType JniPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; }
        public JniStaticFields StaticFields { get; }
    }

    // Method calls on a peer. Creating an instance makes a new handle of the peer's class; a call
    // has no Java method to run, so it answers the default of its return type.
    public sealed class JniInstanceMethods
    {
        readonly JniPeerMembers members;

        internal JniInstanceMethods(JniPeerMembers members)
        {
            this.members = members;
        }

        public unsafe JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
        {
            string name = declaringType == null || declaringType == members.ManagedPeerType ? members.JniPeerTypeName : JNIEnv.ClassNameOf(declaringType);
            return new JniObjectReference(JNIEnv.NewInstance(name));
        }

        public unsafe void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
        {
        }

        public unsafe JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            return default(JniObjectReference);
        }

        public unsafe int InvokeAbstractInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            return 0;
        }

        public unsafe bool InvokeAbstractBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            return false;
        }

        public unsafe void InvokeAbstractVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
        }

        public unsafe JniObjectReference InvokeNonvirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            return default(JniObjectReference);
        }

        public unsafe int InvokeNonvirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            return 0;
        }

        public unsafe bool InvokeNonvirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
            return false;
        }

        public unsafe void InvokeNonvirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
        {
        }
    }

    public sealed class JniStaticFields
    {
        internal JniStaticFields()
        {
        }

        // No Java class holds the field, so it reads as null.
        public JniObjectReference GetObjectValue(string encodedMember)
        {
            return default(JniObjectReference);
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
    public sealed class JavaTypeParametersAttribute : Attribute
    {
        public JavaTypeParametersAttribute(string[] typeParameters)
        {
            TypeParameters = typeParameters;
        }

        public string[] TypeParameters { get; }
    }
}
