/*
 * Builds the app's start-up state: it applies the color theme, loads the XAML, registers a mock
 * data store and shows a preloader page. It then points the main page's exam click at the weapon
 * exam selector and hooks two static events. One adds a bookmark entry to each starting menu, the
 * other shows any config message in an alert. Config is downloaded again on start and on resume.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using teacher.module.Services;
using teacher.Services;
using teacher.Views;
using Acr.UserDialogs;

namespace teacher
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class App : Application
	{
        public static Action<bool> OnVolumeClick;

        public App ()
        {
            // Called before InitializeComponent, so the theme is set before the XAML is loaded.
            Prefs.ApplyColorTheme();

            InitializeComponent();

            DependencyService.Register<MockDataStore>();
            MainPage = new PreloaderPage();

            // Replaces the main page's exam button behaviour with navigation to the weapon exam
            // selector.
            Views.MainPage.examClickOverride = ExamClickOverride;

            AppConfig.onChanged += OnAppConfigChanged;
            MenuPage.onStart += LastQuestionsButtonAdd;
        }

        ~App()
        {
            // Detaches the two handlers attached in the constructor.
            AppConfig.onChanged -= OnAppConfigChanged;
            MenuPage.onStart -= LastQuestionsButtonAdd;
        }

        private void LastQuestionsButtonAdd(MenuPage menu)
        {
            // Runs each time a menu page starts, adding an entry that opens the bookmark page
            // inside a new navigation stack.
            menu.RegisterCustomInfoPage(() => {
                MenuPage.rootPage.NavigateFromMenu(
                        new NavigationPage(
                            new module.Views.BookmarkPage())
                );
            }, "background_gray", "icon_lastquests", "bookmark_title");
        }

        void OnAppConfigChanged(AppConfig config)
        {
            // A null or empty message shows no alert.
            if (!string.IsNullOrEmpty(config.message))
            {
                UserDialogs.Instance.Alert(
                    config.message,
                    "config msg", "Понятно");
            }
        }

        void ExamClickOverride()
        {
            MenuPage.rootPage.NavigateFromMenu(
                    new NavigationPage(
                        new WeaponExamSelectorPage())
            );
        }

        protected override void OnStart ()
        {
            AppConfig.DownloadAppConfig();
        }

        protected override void OnSleep ()
        {
        }

        protected override void OnResume ()
        {
            // Fetching again on resume lets changed config reach OnAppConfigChanged through
            // onChanged.
            AppConfig.DownloadAppConfig();
        }


    }
}
