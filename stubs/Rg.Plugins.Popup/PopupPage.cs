// Stand-in for Rg.Plugins.Popup.Pages.PopupPage: a content page shown over the current one. Here a
// popup is a modal page (see PopupNavigation).
using Rg.Plugins.Popup.Animations;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public ScaleAnimation Animation { get; set; }
    }
}
