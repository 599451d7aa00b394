using System;

using teacher.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.module.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LibraryPage : TabbedPage
    {
        public LibraryPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Ignores both event arguments and sends the app back to the home screen.
        /// </summary>
        void GoHome(object c, EventArgs e)
        {
            // Relies on MenuPage.rootPage having been set before this handler runs.
            MenuPage.rootPage.NavigateFromMenu((int)MenuItemType.Home);
        }
    }
}
