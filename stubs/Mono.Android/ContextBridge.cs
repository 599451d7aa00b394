// Bridge, to be deleted once Android.cs makes Context, Bundle and View derive from Java.Lang.Object
// (as in Mono.Android; MainActivity needs that too, for IInitializationListener): until then it
// gives a Context, Bundle or View a Java peer, so that the ads binding's casts, .Handle reads and
// view handles compile.
using System;
using System.Runtime.CompilerServices;

namespace Java.Lang
{
    public partial class Object
    {
        static readonly ConditionalWeakTable<object, Object> bridged = new ConditionalWeakTable<object, Object>();

        internal static Object BridgeOf(object value)
        {
            return value == null ? null : bridged.GetValue(value, v => new Object());
        }

        public static explicit operator Object(Android.Content.Context context)
        {
            return BridgeOf(context);
        }
    }
}

namespace Android.Content
{
    public static class ContextBridge
    {
        extension(Context context)
        {
            public IntPtr Handle => Java.Lang.Object.BridgeOf(context).Handle;
        }
    }
}

namespace Android.OS
{
    public static class BundleBridge
    {
        extension(Bundle bundle)
        {
            public IntPtr Handle => Java.Lang.Object.BridgeOf(bundle).Handle;
        }
    }
}

namespace Android.Runtime
{
    public static partial class JNIEnv
    {
        public static IntPtr ToLocalJniHandle(Android.Views.View value)
        {
            return value == null ? IntPtr.Zero : Java.Lang.Object.BridgeOf(value).Handle;
        }
    }
}
