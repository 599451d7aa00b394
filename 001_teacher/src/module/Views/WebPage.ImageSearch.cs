/*
 * Drives the page's startup gating and an in-page image search. On appearing it highlights the
 * searched word, then, for users without the full version, either offers a purchase and navigates
 * away if it isn't made, or shows a rate prompt or interstitial ad. The search entry calls
 * JavaScript functions in the web view (countImage, jumpToByQuery, nextImage, getTextRange) and
 * keeps oldVal, imgIndex and imgCount between calls. This lets a repeated submit of the same text
 * step to the next match instead of querying again.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using teacher.module.Services;
using teacher.module.Models;
using teacher.Services;
using teacher.Views;
using System.Linq;

namespace teacher.module.Views
{
    public partial class WebPage : BaseContentPage
    {
        class TextJson
        {
            public string startKey;
            public string startTextIndex;
            public string endKey;
            public string endTextIndex;
            public string startOffset;
            public string endOffset;
            public string text;
        }

        // The state of the image search below.
        string oldVal;
        /// <summary>
        /// imgIndex is the match that nextImage shows next; imgCount is the last count the script
        /// returned.
        /// </summary>
        int imgIndex, imgCount;
        bool allowPaging;

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            HighlightSearchedWord();

            if (!Prefs.IsFullVersion())
            {
                if (ProjectSettings.paidFeatures.Contains(PaidFeature.Literature))
                {
                    string regulations = DependencyService.Get<MockDataStore>().config.cfg.regulations;
                    // The prompt is skipped when another modal is already open, when the page path
                    // contains the configured regulations text, or when the page is always free.
                    if (Navigation.ModalStack.Count == 0
                        && !$"{page.path}/{page.filename}".Contains(regulations) && !page.alwaysFree)
                    {
                        await Task.Delay(300);
                        if (await DisplayAlert(AppResources.purchase_full, AppResources.purchase_full_message,
                                AppResources.ok, AppResources.cancel))
                            try { await Navigation.PushModalAsync(new NavigationPage(new UserPage())); } catch { }
                        // Polls every 250 ms until all modals, including the purchase page, are
                        // closed, so the full-version check below sees the result of any purchase.
                        while (Navigation.ModalStack.Count > 0) 
                            await Task.Delay(250);

                        if (!Prefs.IsFullVersion())
                        {
                            // At the root of the navigation stack there is nothing to pop, so the
                            // user is sent through the menu instead.
                            if (Navigation.NavigationStack.Count <= 1)
                            {
                                await MenuPage.rootPage.NavigateFromMenu(5);
                                MenuPage.rootPage.IsPresented = true;
                            }
                            else
                                await Navigation.PopAsync();
                        }
                    }
                }
                else if (!page.alwaysFree)
                {
                    if (backVisible == false)
                    {
                        // When CheckToShowRateUs reports true the method returns before any
                        // interstitial ad is shown.
                        if (await CheckToShowRateUs())
                            return;
                        if (ApiManager.InterstitialAdsEvent != null)
                            await ApiManager.InterstitialAdsEvent();
                    }
                    else
                    {
                        if (ApiManager.InterstitialAdsEvent != null)
                            await ApiManager.InterstitialAdsEvent();
                    }
                }
            }
            else
            {
                // Not awaited, so OnAppearing finishes without waiting for the rate prompt.
                CheckToShowRateUs();
            }
        }

        async void OnEntry(object sender, EventArgs e)
        {
            if (inputEntry.Text != oldVal)
            {
                imgIndex = 0;
                await CountImage();
                // Keeps only ASCII letters and spaces, which drops accented characters, so "số 3"
                // becomes "s ". The next line restores diacritics for a few words, e.g. "bieu do
                // 1" becomes "biểu do ".
                string query = new Regex(@"[^a-z A-Z]").Replace(inputEntry.Text, "");
                query = query.Replace("so", "số").Replace("hinh", "hình").Replace("bieu", "biểu")
                    .Replace("muc", "mục");
                // Returning here skips the oldVal update below, so the same text is queried again
                // on the next submit.
                if (string.IsNullOrEmpty(query))
                    return;
                allowPaging = true;
                string script = "jumpToByQuery(" + "\"" + query + "\"" + ")";
                int count;
                // A reply that isn't an integer hides the find bar and leaves imgCount unchanged.
                if (int.TryParse(await webView.EvaluateJavaScriptAsync(EscapeScript(script)),
                    out count))
                {
                    imgCount = count;
                    if (imgIndex < imgCount)
                        OnFindNext(sender, e);
                    else
                        hideFindInPage();
                }
                else
                {
                    hideFindInPage();
                }
            }
            else
            {
                // Same text as last time: step to the next match without asking the script again.
                if (imgIndex < imgCount)
                    OnFindNext(sender, e);
                else
                    hideFindInPage();
            }
            oldVal = inputEntry.Text;
        }

        async void OnFindNext(object sender, EventArgs e)
        {
            string script = "nextImage(" + imgIndex.ToString() + ")";
            await webView.EvaluateJavaScriptAsync(EscapeScript(script));
            hideFindInPage();
            // Wraps around; with imgCount 3 the index runs 0, 1, 2, 0. Callers only reach here
            // when imgIndex < imgCount.
            imgIndex = (imgIndex + 1) % imgCount;
        }

        async void OnFocusSearch()
        {
            await SetSearchBox(true);
        }

        async Task SetSearchBox(bool focus)
        {
            // Clearing oldVal makes the next submit run a fresh query even if the text is
            // unchanged.
            allowPaging = false;
            inputEntry.Text = null;
            oldVal = null;
            hideFindInPage();
            await CountImage();
            if (focus)
                inputEntry.Focus();
        }

        /// <summary>
        /// Returns the script's raw reply for the current imgIndex, unparsed.
        /// </summary>
        async Task<string> Validate()
        {
            string script = "getTextRange(" + imgIndex.ToString() + ")";
            return await webView.EvaluateJavaScriptAsync(EscapeScript(script));
        }

        async Task<string> ValidateNext()
        {
            string script = "getNextTextRange(" + imgIndex.ToString() + ")";
            return await webView.EvaluateJavaScriptAsync(EscapeScript(script));
        }

        async Task CountImage()
        {
            string script = "countImage()";
            int count;
            // Leaves imgCount unchanged when the reply isn't an integer.
            if (int.TryParse(await webView.EvaluateJavaScriptAsync(EscapeScript(script)),
                out count))
            {
                imgCount = count;
            }
        }
    }
}
