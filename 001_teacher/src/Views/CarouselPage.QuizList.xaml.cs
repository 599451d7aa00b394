/*
 * Code-behind that builds the page from its compiled XAML, sets the title from a resource string,
 * and leaves the page through a tap handler.
 */
using System;
using System.Timers;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarouselPage : teacher.module.Views.BaseContentPage
    {
        public CarouselPage()
        {
            InitializeComponent();
            
            this.Title = teacher.resources.Title.Pass;

        }

        private async void View_Tapped(object sender, EventArgs e)
        {
            // Pops this page off the navigation stack, returning to the page beneath it.
            await Navigation.PopAsync();
        }
    }
}
