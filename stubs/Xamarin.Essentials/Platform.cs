// Stand-in for the Android-only part of Xamarin.Essentials: Platform.Init and
// Platform.OnRequestPermissionsResult, which only the Android head calls.
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        internal static Activity CurrentActivity { get; private set; }

        public static void Init(Activity activity, Bundle bundle)
        {
            CurrentActivity = activity;
        }

        // Nothing here asks for a permission, so no request waits for this answer.
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }
    }
}
