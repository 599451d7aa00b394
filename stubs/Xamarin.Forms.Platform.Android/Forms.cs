// Stand-in for Xamarin.Forms.Forms and Xamarin.Forms.ExportRendererAttribute, which ship in the
// Android assembly Xamarin.Forms.Platform.Android. Init hands Forms the host's platform services.
using System;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }

    public static class Forms
    {
        static AndroidPlatformServices services;

        public static Context Context { get; private set; }

        static bool initialized;

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            var ui = UiThread.Current ?? UiThread.Start();
            // A new host brings a new UI thread; the services follow it.
            if (services == null || services.Ui != ui)
            {
                services = new AndroidPlatformServices(ui);
                Device.PlatformServices = services;
                Ticker.SetDefault(new UiTicker(ui));
            }
            if (initialized)
                return;
            Device.Info = new AndroidDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlags(new string[0]);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            initialized = true;
        }
    }
}
