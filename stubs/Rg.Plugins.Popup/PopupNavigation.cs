// Stand-in for Rg.Plugins.Popup.Services.PopupNavigation: popups are modal pages on the main page's
// navigation, so the screen shows the top one over the page.
using System;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    public class PopupNavigation
    {
        public static PopupNavigation Instance { get; } = new PopupNavigation();

        internal static INavigation Navigation =>
            Application.Current?.MainPage?.Navigation ?? throw new InvalidOperationException("There is no main page to show a popup over.");

        public Task PushAsync(PopupPage page, bool animate = true) => Navigation.PushModalAsync(page, animate);

        // Only the top popup can be taken off a modal stack.
        public Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            if (Navigation.ModalStack.LastOrDefault() != page)
                throw new InvalidOperationException("The popup is not the top page: it was never pushed, was removed already or has pages over it.");
            return Navigation.PopModalAsync(animate);
        }
    }
}
