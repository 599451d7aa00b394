// Stand-in for Xamarin.Essentials.VersionTracking: the current version comes from AppInfo; the
// versions seen are kept in their own preferences file (version_tracking.json) in the data folder.
using System;
using System.Linq;

namespace Xamarin.Essentials
{
    public static class VersionTracking
    {
        const string sharedName = "version_tracking";
        const string versionsKey = "VersionTracking.Versions";

        static VersionTracking()
        {
            var versions = Preferences.Get(versionsKey, "", sharedName);
            if (!versions.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Contains(CurrentVersion))
                Preferences.Set(versionsKey, versions.Length == 0 ? CurrentVersion : versions + "|" + CurrentVersion, sharedName);
        }

        public static string CurrentVersion => AppInfo.VersionString;
    }
}
