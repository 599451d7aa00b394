// Stand-in for Xamarin.Forms.Platform.Android.FormsAppCompatActivity (an AppCompatActivity on
// Android, flattened here onto Android.App.Activity). LoadApplication hands the app to the text
// screen's platform; the activity's lifecycle sends the app's start, sleep and resume.
using System;
using Android.App;
using Android.OS;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        Application application;
        bool started;
        bool sleeping;

        protected FormsAppCompatActivity()
        {
        }

        public static int TabLayoutResource { get; set; }

        public static int ToolbarResource { get; set; }

        internal Platform Platform { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        protected void LoadApplication(Application application)
        {
            if (application == null)
                throw new ArgumentNullException(nameof(application));
            this.application = application;
            Xamarin.Forms.Application.SetCurrentApplication(application);
            Platform?.Dispose();
            Platform = new Platform(this, application);
        }

        // Android has no OnStart/OnStop here: the first resume sends the app's start, a pause
        // sends sleep (Forms does that on stop) and the resume after it sends resume.
        protected override void OnResume()
        {
            base.OnResume();
            if (application == null)
                return;
            if (!started)
            {
                started = true;
                application.SendStart();
            }
            else if (sleeping)
            {
                sleeping = false;
                application.SendResume();
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            if (application != null && started && !sleeping)
            {
                sleeping = true;
                application.SendSleep();
            }
        }

        protected override void OnDestroy()
        {
            Platform?.Dispose();
            base.OnDestroy();
        }

        // Back goes to the shown modal page, or else to the main page (a NavigationPage pops,
        // a FlyoutPage passes it to its detail); when nothing takes it, the activity finishes.
        public override void OnBackPressed()
        {
            if (Platform != null && Platform.SendBackButtonPressed())
                return;
            base.OnBackPressed();
        }
    }
}
