using System;
using Xamarin.Forms;

namespace teacher.module.Views
{
    /// <summary>
    /// The back button at the left of a page header. The page decides what a tap does.
    /// </summary>
    public class HeaderBackButton : ContentView
    {
        public event EventHandler Clicked;

        public HeaderBackButton()
        {
            var button = new Button { Text = "Назад", BackgroundColor = Color.Transparent };
            button.Clicked += (s, e) => Clicked?.Invoke(this, e);
            Content = button;
        }
    }
}
