/*
 * Loads the page's HTML into the web view, then sizes its text, and toggles the in-page search
 * bar. updatePage clears both load flags, swaps in the HTML source, waits for document.URL to
 * change and then runs the script from injectCSS. OnSearch opens or closes the bar, but first
 * offers a purchase when search is a paid feature and the full version is absent.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using teacher.module.Models;
using teacher.module.Services;
using teacher.module.ViewModels;
using teacher.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.module.Views
{
    public partial class WebPage : BaseContentPage
    {
        /// <summary>
        /// Both are cleared at the start of every updatePage; isPageLoadedInJS becomes true only
        /// once the font-size script has run.
        /// </summary>
        bool isPageLoaded, isPageLoadedInJS;

        /// <summary>
        /// A script that puts the literature font size into the loaded page as a style element
        /// with the given id, replacing an earlier one.
        /// </summary>
        string injectCSS(string id)
        {
            // The || reuses an element that already has this id, so a second call rewrites its
            // rule instead of adding another style element; with literatureFontSize 18 the rule is
            // body { font-size: 18px; }.
            return "var s = document.getElementById('" + id + "') || document.head.appendChild(document.createElement('style'));" +
                "s.id = '" + id + "'; s.innerHTML = 'body { font-size: " + literatureFontSize + "px; }';";
        }

        private async void OnSearch(object sender, EventArgs e)
        {
            if (!Prefs.IsFullVersion() && ProjectSettings.paidFeatures.Contains(PaidFeature.LiteratureSearchAndBookmarks))
            {
                bool buy = await Acr.UserDialogs.UserDialogs.Instance.ConfirmAsync("Покупка полной версии", "Покупка полной версии необходима для пользования поиском и закладками", "Купить", "Нет");
                if (buy)
                {
                    try
                    {
                        await Navigation.PushModalAsync(new NavigationPage(new UserPage()));
                    }
                    catch { }
                }
                // Also reached after the purchase page closes, so the bar stays shut until the
                // user taps again.
                searchVisible = false;
                return;
            }
            searchVisible = !searchVisible;
            if (!searchVisible)
            {
                hideFindInPage();
#pragma warning disable
                inputEntry.IsEnabled = false;
                inputEntry.IsEnabled = true;
#pragma warning restore
                lastFindText = null;
            }
            else
            {
                inputEntry.Focus();
            }
        }

        private async void updatePage()
        {
            isPageLoaded = false;
            isPageLoadedInJS = false;
            if (Prefs.documentsTipsShown == false)
            {
                Prefs.documentsTipsShown = true;
                await MessagePage.Show("Советуем Вам пользоваться строкой поиска!", "", "Спасибо");
            }
            string oldUrl = await webView.EvaluateJavaScriptAsync("document.URL");
            webView.Source = new HtmlWebViewSource() { Html = html };

            int iter = 0;
            string newUrl = "";
            // Reads the URL at most 11 times (iter 0 to 10), 100 ms apart, so about a second; if
            // the URL never changes, the script is still injected.
            while (iter++ <= 10)
            {
                newUrl = await webView.EvaluateJavaScriptAsync("document.URL");
                if (oldUrl != newUrl)
                    break;
                await Task.Delay(100);
            }

            if (Device.RuntimePlatform == Device.Android)
            {
                await Task.Delay(300);
            }

            await webView.EvaluateJavaScriptAsync(injectCSS("wtf"));

            isPageLoadedInJS = true;
        }
    }

}
