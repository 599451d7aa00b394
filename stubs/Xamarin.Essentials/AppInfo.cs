// Stand-in for Xamarin.Essentials.AppInfo: the package name and version are read from the
// AndroidManifest.xml that the Android head ships next to the program (attributes "package" and
// "android:versionName"). Without that file they are "" and "1.0".
using System;
using System.IO;
using System.Xml.Linq;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        static readonly Lazy<XElement> manifest = new Lazy<XElement>(() =>
        {
            var path = Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml");
            return File.Exists(path) ? XDocument.Load(path).Root : null;
        });

        public static string PackageName => (string)manifest.Value?.Attribute("package") ?? "";

        public static string VersionString => (string)manifest.Value?.Attribute(android + "versionName") ?? "1.0";
    }
}
