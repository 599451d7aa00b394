// Stand-in for Rg.Plugins.Popup.Popup, the Android entry points: Init, and the back button, which
// goes to the top popup first.
using System;
using System.Linq;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        // The head passes its activity; popups need none here.
        public static void Init(object activity)
        {
        }

        // Closes the top popup and returns true; with no popup open it runs the handler (if any)
        // and returns false.
        public static bool SendBackPressed(Action backPressedHandler = null)
        {
            if (Application.Current?.MainPage?.Navigation.ModalStack.LastOrDefault() is PopupPage page)
            {
                _ = PopupNavigation.Instance.RemovePageAsync(page);
                return true;
            }
            backPressedHandler?.Invoke();
            return false;
        }
    }
}
