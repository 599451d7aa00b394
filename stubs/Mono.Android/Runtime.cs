// Stand-in for Android.Runtime of Mono.Android (the JNI layer) as the ads binding (003) and the
// Android head (002) call it. JNIEnv keeps the "Java side" in memory: a handle is a number that
// names a peer, a string, a collection or a class. No Java code exists, so a method call does
// nothing and returns its default (a null reference, 0 or false).
using System;
using System.Collections.Generic;
using System.Reflection;
using Java.Interop;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Constructor)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public RegisterAttribute(string name, string signature, string connector)
        {
            Name = name;
            Signature = signature;
            Connector = connector;
        }

        public string Name { get; }
        public string Signature { get; }
        public string Connector { get; }
        public bool DoNotGenerateAcw { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2
    }

    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType)
        {
        }
    }

    public struct JValue
    {
        /// <summary>
        /// Only a reference can be stored; Mono.Android's JValue also has constructors for int,
        /// long, bool, double and the other primitive types.
        /// </summary>
        readonly IntPtr l;

        public JValue(IntPtr value)
        {
            l = value;
        }

        public JValue(IJavaObject value)
        {
            l = value == null ? IntPtr.Zero : value.Handle;
        }
    }

    public static class JNINativeWrapper
    {
        // Java never calls back here, so the delegate is handed back as it is.
        public static Delegate CreateDelegate(Delegate dlg)
        {
            return dlg;
        }
    }

    public static class JavaList<T>
    {
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            // Gives only a list stored under the handle by NewLocal, else null, where Mono.Android
            // wraps the Java list behind the handle in a JavaList.
            return JNIEnv.Lookup(handle) as IList<T>;
        }
    }

    public static class JavaDictionary<K, V>
    {
        public static IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return JNIEnv.Lookup(handle) as IDictionary<K, V>;
        }

        public static IntPtr ToLocalJniHandle(IDictionary<K, V> dictionary)
        {
            return dictionary == null ? IntPtr.Zero : JNIEnv.NewLocal(dictionary);
        }
    }

    public static class ResourceIdManager
    {
        // The ids in the Resource classes are final at build time; nothing to update.
        public static void UpdateIdValues()
        {
        }
    }

    public static class JNIEnv
    {
        static readonly object sync = new object();
        static readonly Dictionary<IntPtr, object> objects = new Dictionary<IntPtr, object>();
        static readonly Dictionary<IntPtr, string> classOfInstance = new Dictionary<IntPtr, string>();
        static readonly Dictionary<string, IntPtr> classes = new Dictionary<string, IntPtr>();
        static readonly Dictionary<IntPtr, string> classNames = new Dictionary<IntPtr, string>();
        static long lastHandle = 0x1000;

        static IntPtr NextHandle()
        {
            lastHandle += 4;
            return new IntPtr(lastHandle);
        }

        // The JNI name of a managed type: its [Register] name, else its full name with slashes.
        internal static string ClassNameOf(Type type)
        {
            var register = type.GetCustomAttribute<RegisterAttribute>(false);
            if (register != null && register.Name.IndexOf('/') >= 0)
                return register.Name;
            return type.FullName.Replace('.', '/');
        }

        /// <summary>
        /// Any name gets a handle, made once and then reused; Mono.Android's FindClass throws when
        /// no Java class has that name.
        /// </summary>
        internal static IntPtr FindClass(string name)
        {
            lock (sync)
            {
                if (!classes.TryGetValue(name, out IntPtr handle))
                {
                    handle = NextHandle();
                    classes[name] = handle;
                    classNames[handle] = name;
                }
                return handle;
            }
        }

        internal static IntPtr NewInstance(string className)
        {
            lock (sync)
            {
                IntPtr handle = NextHandle();
                classOfInstance[handle] = className;
                return handle;
            }
        }

        internal static IntPtr NewLocal(object value)
        {
            lock (sync)
            {
                IntPtr handle = NextHandle();
                objects[handle] = value;
                return handle;
            }
        }

        internal static void Register(IntPtr handle, Java.Lang.Object peer)
        {
            lock (sync)
            {
                objects[handle] = peer;
                if (!classOfInstance.ContainsKey(handle))
                    classOfInstance[handle] = ClassNameOf(peer.GetType());
            }
        }

        internal static void Unregister(IntPtr handle, Java.Lang.Object peer)
        {
            lock (sync)
            {
                if (objects.TryGetValue(handle, out object value) && value == peer)
                {
                    objects.Remove(handle);
                    classOfInstance.Remove(handle);
                }
            }
        }

        internal static object Lookup(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return null;
            lock (sync)
            {
                objects.TryGetValue(handle, out object value);
                return value;
            }
        }

        public static IntPtr NewString(string text)
        {
            return text == null ? IntPtr.Zero : NewLocal(text);
        }

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            string text = Lookup(value) as string;
            if (transfer == JniHandleOwnership.TransferLocalRef)
                DeleteLocalRef(value);
            return text;
        }

        public static IntPtr ToLocalJniHandle(IJavaObject value)
        {
            return value == null ? IntPtr.Zero : value.Handle;
        }

        // Only strings and collections live by local references; a peer keeps its handle until
        // it is disposed, and a class keeps its handle for good.
        public static void DeleteLocalRef(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return;
            lock (sync)
            {
                if (objects.TryGetValue(handle, out object value) && !(value is Java.Lang.Object))
                    objects.Remove(handle);
            }
        }

        /// <summary>
        /// Returns the same handle, and DeleteGlobalRef frees nothing, whereas JNI makes a separate
        /// global reference that must be deleted on its own.
        /// </summary>
        public static IntPtr NewGlobalRef(IntPtr handle)
        {
            return handle;
        }

        public static void DeleteGlobalRef(IntPtr handle)
        {
        }

        public static IntPtr GetObjectClass(IntPtr handle)
        {
            string name = GetClassNameFromInstance(handle);
            return name == null ? IntPtr.Zero : FindClass(name);
        }

        public static string GetClassNameFromInstance(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return null;
            lock (sync)
            {
                if (classOfInstance.TryGetValue(handle, out string name))
                    return name;
                if (objects.TryGetValue(handle, out object value))
                    return value is string ? "java/lang/String" : ClassNameOf(value.GetType());
            }
            return "java/lang/Object";
        }

        // An instance is of a class if that is its own class or a class or interface that its
        // managed peer's type registers.
        public static bool IsInstanceOf(IntPtr handle, IntPtr klass)
        {
            if (handle == IntPtr.Zero || klass == IntPtr.Zero)
                return false;
            string name;
            lock (sync)
            {
                if (!classNames.TryGetValue(klass, out name))
                    return false;
            }
            if (name == "java/lang/Object" || GetClassNameFromInstance(handle) == name)
                return true;
            object peer = Lookup(handle);
            if (peer == null)
                return false;
            for (Type t = peer.GetType(); t != null; t = t.BaseType)
                if (ClassNameOf(t) == name)
                    return true;
            foreach (Type i in peer.GetType().GetInterfaces())
                if (ClassNameOf(i) == name)
                    return true;
            return false;
        }

        /// <summary>
        /// Never fails and gives a new handle on every call, even for the same method; Mono.Android
        /// throws when the class has no such method.
        /// </summary>
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature)
        {
            lock (sync)
                return NextHandle();
        }

        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod)
        {
            return IntPtr.Zero;
        }

        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod)
        {
        }

        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
        }

        /// <summary>
        /// The signature and arguments are ignored and FinishCreateInstance does nothing, so no
        /// constructor runs, unlike Mono.Android, where these two calls build the Java object.
        /// </summary>
        public static IntPtr StartCreateInstance(string jniClassName, string signature, params JValue[] constructorParameters)
        {
            return NewInstance(jniClassName);
        }

        public static void FinishCreateInstance(IntPtr instance, string signature, params JValue[] constructorParameters)
        {
        }
    }
}
