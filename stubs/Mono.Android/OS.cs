// Stand-in for the Parcel, Handler and ResultReceiver part of Android.OS (Mono.Android) that the
// ads binding (003) names. These are plain peers: only their handles are used.
using System;
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/Parcel", DoNotGenerateAcw = true)]
    public sealed class Parcel : Java.Lang.Object
    {
    }

    [Register("android/os/Handler", DoNotGenerateAcw = true)]
    public class Handler : Java.Lang.Object
    {
    }

    [Register("android/os/ResultReceiver", DoNotGenerateAcw = true)]
    public class ResultReceiver : Java.Lang.Object
    {
        protected ResultReceiver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public enum ParcelableWriteFlags
    {
        None = 0,
        ReturnValue = 1
    }

    [Register("android/os/Parcelable", "", "Android.OS.IParcelableInvoker")]
    public interface IParcelable : IJavaObject
    {
        int DescribeContents();
        void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags);
    }

    [Register("android/os/Parcelable$Creator", "", "Android.OS.IParcelableCreatorInvoker")]
    public interface IParcelableCreator : IJavaObject
    {
    }
}
