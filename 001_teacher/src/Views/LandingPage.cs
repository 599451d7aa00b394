/*
 * Builds the app's landing page. Construction reads the shared data store's configuration once to
 * set showExam, then binds the page to itself so the XAML can read that flag. Tap handlers open
 * the menu drawer, the contact screen or an external sample page.
 */
namespace teacher.Views {
    using System;
    using Xamarin.Forms;
    using Rg.Plugins.Popup.Animations;
    using Plugin.InAppBilling;
    using Xamarin.CommunityToolkit.Extensions;
    using Acr.UserDialogs;
    using teacher.Services;
    using Xamarin.CommunityToolkit.Converters;
    using Xamarin.Forms.PlatformConfiguration;
    using Xamarin.Essentials;
    using Xamarin.CommunityToolkit.UI.Views;
    using Rg.Plugins.Popup.Services;
    using Rg.Plugins.Popup.Pages;
    using teacher.module.Models;


    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class LandingPage : teacher.module.Views.BaseLandingPage {
        private bool showExamValue;
        public bool showExam {
            get {
                return this.showExamValue;
            }
            set {
                this.showExamValue = value;
                // Raises the change notification on every assignment, even when the value is
                // unchanged.
                this.OnPropertyChanged(nameof(showExam));
            }
        }
        public LandingPage() {
            this.InitializeComponent();
            teacher.Services.MockDataStore dataStore = DependencyService.Get<teacher.Services.MockDataStore>();
            // True if the exam selector is enabled or at least one item type is checked by
            // default; for example, with the selector off and one checked type, it is true.
            this.showExam = dataStore.config.cfg.showExamSelector || dataStore.config.cfg.itemTypes.Exists(x => x.checkedByDefault);
            // Set after showExam is computed, so the first binding pass already reads the final
            // value.
            this.BindingContext = this;
        }

        private void tapGestureRecognizerMenu_Tapped(object c, EventArgs e) {
            // Relies on MenuPage.rootPage having been assigned before any tap.
            MenuPage.rootPage.IsPresented = true;
        }

        private void clickSupport(object c, EventArgs e) {
            ClientExtensions.OpenContactsUs();
        }

        private void clickExample(object c, EventArgs e) {
            ClientExtensions.OpenURL("https://www.app.example/sample");
        }
    }
}
