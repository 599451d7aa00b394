/*
 * Shows one PageItem's HTML in a web view, with in-page search, copying of the selection and
 * bookmarks. The constructor builds the markup through UpdateHtml, which sets loaded. NavigateTo
 * and OpenBookmark wait on loaded, then run script that tints an element for five seconds. The
 * static members act on whichever WebPage is on top of MenuPage.rootPage.Detail's navigation
 * stack. Search state in lastFindText, foundCount and foundIndex is shared by OnSubmit,
 * HighlightSearchedWord, UpdatePositions and hideFindInPage. AddBookmark reads the visible text as
 * JSON through GetVisibleInTextObject and stores it with Prefs.AddBookmark.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using teacher.module.Models;
using teacher.module.Services;
using teacher.Views;
using teacher.Services;
using Rg.Plugins.Popup.Extensions;
using teacher.module.Extensions;
using Xamarin.Essentials;
using Plugin.DeviceInfo;
using Acr.UserDialogs;
using Xamarin.CommunityToolkit.Effects;
using Newtonsoft.Json;
using Xamarin.CommunityToolkit.Behaviors;

namespace teacher.module.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WebPage : BaseContentPage
    {
        public PageItem page { get { return _page; } }
        PageItem _page;
        /// <summary>
        /// Cached wrapped markup. Null means UpdateHtml rebuilds it, and OnFontSizeChanged sets it
        /// to null so a new font size takes effect.
        /// </summary>
        string html;
        /// <summary>
        /// foundCount is the number of matches of lastFindText in PageText; foundIndex is the
        /// zero-based current match and is kept below foundCount whenever foundCount is above zero.
        /// </summary>
        int foundCount, foundIndex;

        /// <summary>
        /// Raises a change notification so XAML bindings follow it, since BindingContext is the
        /// page itself.
        /// </summary>
        public bool searchVisible
        {
            set
            {
                _searchVisible = value;
                OnPropertyChanged(nameof(searchVisible));
            }
            get { return _searchVisible; }
        }
        bool _searchVisible;

        public bool backVisible
        {
            set
            {
                _backVisible = value;
                OnPropertyChanged(nameof(backVisible));
            }
            get { return _backVisible; }
        }
        bool _backVisible;

        /// <summary>
        /// Set by UpdateHtml. NavigateTo and OpenBookmark poll it every 100 ms before running
        /// script.
        /// </summary>
        bool loaded;
        /// <summary>
        /// Set by OpenBookmark. AddBookmark then removes the entry matching page id and
        /// bookmarkPosition instead of adding a new one.
        /// </summary>
        bool isBookmark;
        string bookmarkPosition;

        public WebPage(PageItem page, string scrollToId = null)
        {
            InitializeComponent();
            _page = page;
            // Runs before NavigateTo below, so loaded is already true when NavigateTo checks it.
            UpdateHtml();
            BindingContext = this;
            Prefs.onLiteratureFontSizeChanged += OnFontSizeChanged;
            if (!string.IsNullOrEmpty(scrollToId))
            {
                backVisible = true;
                NavigateTo(scrollToId); //Open webpage and scroll to the given id
            }
        }

        /// <summary>
        /// async void, so callers cannot await it or catch its exceptions. It returns to the caller
        /// at its first await.
        /// </summary>
        public async void NavigateTo(string scrollToId)
        {
            if (!string.IsNullOrEmpty(scrollToId))
            {
                while (!loaded) await Task.Delay(100);

                //Highlight the element for a few moments
                string script = "var el = document.getElementById('" + scrollToId + "');var old = el.style.backgroundColor;el.style.backgroundColor='" + UIExtensions.GetColor("PrimaryColor").ToHex() + "';" +
                        @"setTimeout(function() { el.style.backgroundColor=old; }, 5000); ";

                // The script saves the element's old background and restores it after 5000 ms.
                await webView.EvaluateJavaScriptAsync(EscapeScript(script));
                return;
            }
        }

        public async void OpenBookmark(string position)
        {
            //Open webpage and scroll to the bookmark
            while (!loaded) await Task.Delay(100);

            // Set before the height check, so removal through AddBookmark works even when nothing
            // gets highlighted.
            isBookmark = true;
            bookmarkPosition = position;

            // The parsed height serves only as a check that script ran and returned a number.
            // position is used as a y coordinate for elementFromPoint at x = 0.
            if (float.TryParse(await webView.EvaluateJavaScriptAsync(EscapeScript("document.body.clientHeight")), out var clientHeight) && !string.IsNullOrEmpty(position))
            {
                //Highlight the element at the bookmarked position for a few moments
                string script = @"var atpos = document.elementFromPoint(0, " + position + @");var old = atpos.style.backgroundColor; atpos.style.backgroundColor='" + UIExtensions.GetColor("PrimaryColor").ToHex() + @"';
                                  setTimeout(function() { atpos.style.backgroundColor=old; }, 5000); ";

                await webView.EvaluateJavaScriptAsync(EscapeScript(script));
            }
        }

        ~WebPage()
        {
            Prefs.onLiteratureFontSizeChanged -= OnFontSizeChanged;
        }

        /// <summary>
        /// Resets html so UpdateHtml rebuilds it with the current literature font size.
        /// </summary>
        void OnFontSizeChanged(int size)
        {
            //Reload html for webview
            html = null;
            UpdateHtml();
        }

        string InsertStyle(string body, int fontSize)
        {
            int index = body.IndexOf("");
            if (index != -1)
            {
                string head = body.Substring(0, index);
                string rest = body.Substring(index, body.Length - index);
                return head + "" + fontSize.ToString() + "" +
                    UIExtensions.GetColor("").ToHex() + "" +
                    UIExtensions.GetColor("").ToHex() + "" +
                    UIExtensions.GetColor("").ToHex() + "" +
                    UIExtensions.GetColor("").ToHex() + "" +
                    UIExtensions.GetColor("").ToHex() + "" +
                    fontSize.ToString() + "" + fontSize.ToString() + "" +
                    fontSize.ToString() + "" + fontSize.ToString() + "" + rest;
            }
            return body;
        }

        /// <summary>
        /// On iOS it is true only when the top page is a WebPage whose webView has focus. On other
        /// platforms any WebPage on top counts, focused or not.
        /// </summary>
        public static bool IsControlFocused()
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                if (MenuPage.rootPage.Detail != null && MenuPage.rootPage.Detail.Navigation.NavigationStack.Count > 0)
                {
                    var webpage = MenuPage.rootPage.Detail.Navigation.NavigationStack.Last() as WebPage;
                    if (webpage != null && webpage.webView != null && webpage.webView.IsFocused)
                        return true;
                }
                return false;
            }

            if (MenuPage.rootPage.Detail != null && MenuPage.rootPage.Detail.Navigation.NavigationStack.Count > 0)
                if (MenuPage.rootPage.Detail.Navigation.NavigationStack.Last() is WebPage)
                    return true;

            return false;
        }

        public static async void CopySelected()
        {
            // Acts on the top page only when it is a WebPage.
            if (MenuPage.rootPage.Detail.Navigation.NavigationStack.Count > 0)
            {
                var page = MenuPage.rootPage.Detail.Navigation.NavigationStack.Last();
                var web = page as WebPage;

                if (web != null)
                {
                    var s = await web.GetSelectedText();
                    // Keeps at most 500 characters, e.g. a 620-character selection keeps its first
                    // 500. Only "\n" becomes a space, so "\r" stays.
                    if (s.Length > 500)
                        s = s.Substring(0, 500);
                    s = s.Replace("\n", " ");
                    await Clipboard.SetTextAsync(s);
                }
            }
        }

        /// <summary>
        /// Flow: the paid-feature gate, then removal if the page was opened from a bookmark, then
        /// capture of the visible text with one retry, then a title prompt and saving.
        /// </summary>
        public static async void AddBookmark()
        {
            if (MenuPage.rootPage.Detail.Navigation.NavigationStack.Count > 0)
            {
                var page = MenuPage.rootPage.Detail.Navigation.NavigationStack.Last();
                var web = page as WebPage;

                if (web != null)
                {
                    //If not purchsed and bookmarks are in freefeatures, request purchase
                    if (!Prefs.IsFullVersion() && ProjectSettings.paidFeatures.Contains(PaidFeature.LiteratureSearchAndBookmarks))
                    {
                        if (await UserDialogs.Instance.ConfirmAsync(Translate.PremiumFeature, "", Translate.GotoPremium, Translate.Cancel))
                        {
                            try
                            {
                                // The browser loses focus before the modal opens. Failures while
                                // opening are swallowed.
                                await web.UpdateFocus(false);
                                await MenuPage.rootPage.Detail.Navigation.PushModalAsync(new NavigationPage(new UserPage()));
                            }
                            catch {}
                        }
                        return;
                    }

                    //Remove bookmark
                    if (web.isBookmark)
                    {
                        if (await UserDialogs.Instance.ConfirmAsync(Translate.RemoveBookmark, null, Translate.Remove, Translate.Cancel))
                        {
                            await web.UpdateFocus(false);
                            var bookmarks = Prefs.GetBookmarks();
                            // Matches on both page id and the stored position string, and removes
                            // only the first match.
                            bookmarks.list.Remove(bookmarks.list.FirstOrDefault(x => x.pageId == web.page.id && x.position == web.bookmarkPosition));
                            Prefs.SetBookmarks(bookmarks);
                            web.isBookmark = false;
                            // html is not reset here, so the cached markup is shown again.
                            web.UpdateHtml();
                        }
                        return;
                    }
                    var visibleObj = await web.GetVisibleInTextObject();
                    if (visibleObj == null)
                    {
                        // Each failure point has its own number appended to the error text, so
                        // reports can tell them apart.
                        UserDialogs.Instance.Alert(Translate.Error + " 5118", null, null);
                        return;
                    }
                    TextJson json = null;
                    try
                    {
                        // Every "u003c" becomes "<" and a double quote directly before "{" is
                        // dropped before parsing.
                        json = JsonConvert.DeserializeObject<WebPage.TextJson>(visibleObj.Replace("u003c", "<").Replace("\"{", "{"));
                    }
                    catch
                    {
                        UserDialogs.Instance.Alert(Translate.Error + " 7160", null, null);
                        return;
                    }
                    if (string.IsNullOrEmpty(json.startKey))
                    {//Second try after scrolling slightly
                        // Scrolls to y = 20 and asks once more. A second empty startKey is
                        // accepted as is.
                        await web.webView.EvaluateJavaScriptAsync(web.EscapeScript("window.scroll(0, 20)"));
                        visibleObj = await web.GetVisibleInTextObject();
                        if (visibleObj == null)
                        {
                            UserDialogs.Instance.Alert(Translate.Error + " 5122", null, null);
                            return;
                        }
                        try
                        {
                            json = JsonConvert.DeserializeObject<WebPage.TextJson>(visibleObj.Replace("u003c", "<").Replace("\"{", "{"));
                        }
                        catch
                        {
                            UserDialogs.Instance.Alert(Translate.Error + " 2214", null, null);
                            return;
                        }
                    }
                    if (string.IsNullOrEmpty(json.text))
                    {
                        UserDialogs.Instance.Alert(Translate.Error + " 1312", null, null);
                        return;
                    }
                    // The text is taken out of the object, so the stored position JSON carries
                    // only keys and offsets. The text is kept apart as a preview of at most 500
                    // characters, with "\n" as spaces and "u003c"/"u003e" removed.
                    var usabletext = json.text;
                    json.text = null;
                    visibleObj = JsonConvert.SerializeObject(json);
                    if (usabletext.Length > 500)
                        usabletext = usabletext.Substring(0, 500);
                    usabletext = usabletext.Replace("\n", " ")
                        .Replace("u003c", "").Replace("u003e", "");
                    // The prompt is prefilled with "automatic".
                    var txt = await UserDialogs.Instance.PromptAsync(Translate.TitleOfBookmark, null, Translate.Save, Translate.Cancel, "automatic", InputType.Name);
                    if (txt != null && txt.Ok && !string.IsNullOrEmpty(txt.Value))
                    {
                        Prefs.AddBookmark(web.page.id, visibleObj, txt.Value, usabletext);
                        UserDialogs.Instance.Alert(Translate.AddedBookmark, null, null);
                        // Reports only when a ReportEvent handler is set.
                        ApiManager.ReportEvent?.Invoke("BookmarkAdd");
                    }
                    else if (txt != null && txt.Ok)
                    {//Use "automatic" instead of given title
                        Prefs.AddBookmark(web.page.id, visibleObj, "automatic", usabletext);
                        UserDialogs.Instance.Alert(Translate.AddedBookmark, null, null);
                        ApiManager.ReportEvent?.Invoke("BookmarkAddAutomatic");
                    }
                }
            }
        }

        /// <summary>
        /// Removes CR, LF and tab characters and trims; quotes are not escaped. For example "a\n\tb
        /// " becomes "ab". Scripts passed here must end statements with semicolons, because line
        /// breaks are lost.
        /// </summary>
        string EscapeScript(string script)
        {
            return script.Replace("\r", null).Replace("\n", null).Replace("\t", null).Trim();
        }

        /// <summary>
        /// With no html the label asks for a search; otherwise it shows a 1-based position, e.g.
        /// foundIndex 2 of 5 matches shows 3 and 5 through FoundXofY.
        /// </summary>
        void UpdatePositions()
        {
            if (!string.IsNullOrEmpty(html))
            {
                if (foundCount == 0)
                {
                    labelPostion.Text = Translate.NothingFound;
                }
                else
                {
                    labelPostion.Text = string.Format(Translate.FoundXofY, (foundIndex + 1), foundCount);
                }
            }
            else
            {
                labelPostion.Text = Translate.DoSearch;
            }
        }

        //Fix for pdf-opening if opened from webview
        void OpenPdf(object sender, EventArgs e)
        {
            // Opens the Settings entry of the main menu.
            MenuPage.rootPage.NavigateFromMenu((int)MenuElementType.Settings);
        }

        /// <summary>
        /// Only NewPage navigations are checked. On iOS every such link opens outside the app; on
        /// other platforms only URLs starting with "about:blank" do. Cancel keeps the web view from
        /// loading them.
        /// </summary>
        void WebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            if (e.NavigationEvent == WebNavigationEvent.NewPage)
            {
                //Open links on other pages in the browser
                if (Device.RuntimePlatform == Device.iOS || e.Url.StartsWith("about:blank"))
                {
                    ClientExtensions.OpenURL(e.Url);
                    e.Cancel = true;
                }
            }
        }

        void TitleClicked(object sender, EventArgs e)
        {
            // Shows the full title as the message, with Translate.Save as the button text.
            DisplayAlert("", Title, Translate.Save);
        }

        void BackButtonClicked(object sender, EventArgs e)
        {
            // Not awaited; the page is popped in the background.
            Navigation.PopAsync();
        }

        void BookmarkClicked(object sender, EventArgs e)
        {
            AddBookmark();
        }

        /// <summary>
        /// Shows the page through updatePage. InsertStyle's markers are blank, so the literature font
        /// size goes on a plain wrapper; the result is kept in html until the font size changes.
        /// </summary>
        void UpdateHtml()
        {
            // html is null only on first use and after a font-size change.
            if (html == null)
                html = "<div style=\"font-size:" + literatureFontSize + "px\">" + page.html + "</div>";
            updatePage();
            loaded = true;
        }

        string lastFindText;

        /// <summary>
        /// Submitting the same text again steps to the next match; a new text starts at the first.
        /// </summary>
        void OnSubmit(object sender, EventArgs e)
        {
            // Wraps around: with 3 matches and foundIndex 2, the next submit gives (2 + 1) % 3 =
            // 0. With no matches the search starts again at the first.
            if (inputEntry.Text == lastFindText && foundCount > 0)
                foundIndex = (foundIndex + 1) % foundCount;
            else
                foundIndex = 0;
            lastFindText = inputEntry.Text;
            HighlightSearchedWord();
        }

        /// <summary>
        /// Counts the searched text in the page, without tags and ignoring case, shows the position
        /// and lets the browser select the current match. Nothing happens before a search.
        /// </summary>
        async void HighlightSearchedWord()
        {
            if (string.IsNullOrEmpty(lastFindText))
                return;
            // Regex.Escape makes the text match literally. Matches are counted in the tag-free
            // page.html, not in the wrapped html.
            foundCount = Regex.Matches(PageText(), Regex.Escape(lastFindText), RegexOptions.IgnoreCase).Count;
            // Pulls the index back to the first match when a recount leaves it out of range.
            if (foundIndex >= foundCount)
                foundIndex = 0;
            UpdatePositions();
            if (foundCount > 0)
                await webView.EvaluateJavaScriptAsync(EscapeScript("window.getSelection().removeAllRanges(); for (var i = 0; i <= " + foundIndex + "; i++) window.find('" +
                    lastFindText.Replace("\\", "\\\\").Replace("'", "\\'") + "');"));
        }

        /// <summary>
        /// Clears the search marks: the count, the position label and the browser's selection.
        /// </summary>
        async void hideFindInPage()
        {
            // lastFindText is kept, so submitting the same text afterwards starts again at the
            // first match, because foundCount is 0.
            foundCount = 0;
            foundIndex = 0;
            labelPostion.Text = null;
            await webView.EvaluateJavaScriptAsync("window.getSelection().removeAllRanges()");
        }

        /// <summary>
        /// The text selected in the browser, or an empty string.
        /// </summary>
        async Task<string> GetSelectedText()
        {
            // Never null, so callers such as CopySelected can use Length directly.
            return await webView.EvaluateJavaScriptAsync("window.getSelection().toString()") ?? "";
        }

        /// <summary>
        /// Gives the browser the focus or takes it away, e.g. before another page opens over it.
        /// </summary>
        Task UpdateFocus(bool focus)
        {
            // Runs synchronously and returns a completed task, so awaiting it adds no delay.
            if (focus)
                webView.Focus();
            else
                webView.Unfocus();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Describes the text at the top of the visible part as a TextJson object: the scroll
        /// offsets as keys and the text of the element found there. A browser that runs no script
        /// shows the page from its start, so then the object holds the start of the page's text.
        /// </summary>
        async Task<string> GetVisibleInTextObject()
        {
            // Takes the element 10 px inside the viewport's top-left corner, or the body if none
            // is found there. Both keys are scroll offsets written as strings.
            var visible = await webView.EvaluateJavaScriptAsync(EscapeScript(@"(function() {
                var el = document.elementFromPoint(10, 10) || document.body;
                return JSON.stringify({ startKey: String(window.scrollY), startTextIndex: '0',
                    endKey: String(window.scrollY + window.innerHeight), endTextIndex: '0',
                    startOffset: '0', endOffset: '0', text: el.innerText });
            })()"));
            if (visible != null)
                return visible;
            // Used when the script yields null. All keys are "0" and the text is the whole page's
            // text.
            return JsonConvert.SerializeObject(new TextJson { startKey = "0", startTextIndex = "0", endKey = "0", endTextIndex = "0", startOffset = "0", endOffset = "0", text = PageText() });
        }

        /// <summary>
        /// The page's text without its tags, with runs of white space made one space.
        /// </summary>
        string PageText()
        {
            // Tags become spaces, entities are decoded and white space is collapsed. For example
            // "<p>A&amp;B</p>\n<p>C</p>" becomes " A&B \n C " and then "A&B C". A null page.html
            // gives "".
            return Regex.Replace(System.Net.WebUtility.HtmlDecode(Regex.Replace(page.html ?? "", "<[^>]*>", " ")), @"\s+", " ").Trim();
        }
    }
}
