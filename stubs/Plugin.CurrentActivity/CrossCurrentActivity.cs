// Stand-in for Plugin.CurrentActivity (CrossCurrentActivity), which tracks the Android activity in
// front. The head only calls Init, which records the activity.
using Android.App;
using Android.OS;

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        void Init(Activity activity, Bundle bundle);
    }

    public static class CrossCurrentActivity
    {
        public static ICurrentActivity Current { get; } = new CurrentActivityImplementation();
    }

    internal sealed class CurrentActivityImplementation : ICurrentActivity
    {
        Activity activity;

        public void Init(Activity activity, Bundle bundle)
        {
            this.activity = activity;
        }
    }
}
