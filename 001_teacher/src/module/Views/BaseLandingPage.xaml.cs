/*
 * A landing page binds to itself and shows two things: a continue card for the last viewed
 * question or marathon, and a random hint. The constructor reads the stored position from Prefs
 * and the question list from MockDataStore to fill the card. It reads the hint from a
 * password-protected zip entry holding JSON. ContinueClickHandler uses the same Prefs values to
 * build a navigation stack off screen (category, theme and question pages, or marathon list and
 * block pages). It hands that stack to MenuPage.rootPage only after the question has been located.
 * Any failure while loading the hint leaves both hint strings empty, and each failed lookup on tap
 * ends with an alert.
 */
using FFImageLoading.Forms;
using Ionic.Zip;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using teacher.module.Models;
using teacher.module.Services;
using teacher.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.module.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BaseLandingPage : BaseContentPage
    {
        private QuestionItem m_continueQuestion;
        public QuestionItem continueQuestion { get => m_continueQuestion; set { m_continueQuestion = value; OnPropertyChanged(); } }

        private string m_continueMode;
        public string continueMode { get => m_continueMode; set { m_continueMode = value; OnPropertyChanged(); } }

        private bool m_isFirstRun;
        public bool isFirstRun { get => m_isFirstRun; set { m_isFirstRun = value; OnPropertyChanged(); } }

        private string m_HintText;
        public string hintText { get => m_HintText; set { m_HintText = value; OnPropertyChanged(); } }

        private string m_HintAuthor;
        public string hintAuthor { get => m_HintAuthor; set { m_HintAuthor = value; OnPropertyChanged(); } }

        /// <summary>
        /// The app name, read from ProjectSettings.
        /// </summary>
        public string appName => ProjectSettings.menuAppName;

        /// <summary>
        /// The description of the current database.
        /// </summary>
        public string subTitle => DependencyService.Get<teacher.Services.MockDataStore>().config.cfg.dbDescription;

        /// <summary>
        /// The continue card's text; empty, which hides the card, when there is nothing to continue.
        /// </summary>
        public string continueText => continueQuestion == null ? "" : continueMode + continueQuestion.question;

        /// <summary>
        /// Re-entry guard for ContinueClickHandler, so that only one tap at a time builds
        /// navigation.
        /// </summary>
        private bool isWaitingClickContinue;

        public BaseLandingPage()
        {
            isFirstRun = Prefs.IsFirstStart();
            if (Device.RuntimePlatform == Device.Android)
            {
                Title = "Landing";
            }
            
            var source = DependencyService.Get<teacher.Services.MockDataStore>();
            // A lastMarathonId of -1 means no marathon was open, so the question prefix is used;
            // any other value selects the marathon prefix. continueText puts this prefix before
            // the question text.
            continueMode = Prefs.lastMarathonId == -1 ? "Текущий вопрос: " : "Текущий марафон: ";
            // FirstOrDefault yields null when the stored id matches no item, which leaves
            // continueText empty and hides the card.
            continueQuestion = source.config.items.FirstOrDefault(x => x.id == Prefs.lastQuestionId);

            if(Prefs.lastMarathonId > -1)
            {
                // Marathons are matched by dateCreated against the stored id, and null entries in
                // the list are skipped.
                var m = Prefs.GetMarathonList().list.FirstOrDefault(x => x != null && x.dateCreated == Prefs.lastMarathonId);
                if(m == null)
                {
                    // The stored marathon no longer exists, so the card is hidden rather than
                    // offering a continue that would fail on tap.
                    continueQuestion = null;
                }
            }

            try
            {
                // A missing entry leaves hintfile null, and then the hint properties keep their
                // default null values.
                source.files.TryGetValue("hints_pack.bin", out var hintfile);
                if (hintfile != null)
                {
                    var fms = new System.IO.MemoryStream();
                    hintfile.ExtractWithPassword(fms, ProjectSettings.uniKey + ProjectSettings.uniKey);
                    fms.Position = 0;
                    var json = System.Text.Encoding.UTF8.GetString(fms.ToArray());
                    // The "as" cast gives null for a JSON literal null, and the following items
                    // access then throws into the catch below, as a malformed archive does.
                    var package = JsonConvert.DeserializeObject(json, typeof(HintsPackage)) as HintsPackage;
                    if (package.items.Count > 0)
                    {
                        // Random.Next excludes its upper bound, so with 3 hints the index is 0, 1
                        // or 2.
                        var item = package.items[new Random().Next(0, package.items.Count)];


                        hintAuthor = item.author;
                        hintText = item.text;
                    }
                }
            }
            catch
            {
                // Both strings are cleared together, so an author never shows without its text.
                hintText = "";
                hintAuthor = "";
            }

            // The binding context is set last, after every bound property has its value.
            BindingContext = this;
        }

        /// <summary>
        /// Rebuilds the navigation path to the last viewed question from Prefs. It checks each step
        /// and stops with an alert at the first lookup that fails, so nothing is shown on a
        /// failure.
        /// </summary>
        public async void ContinueClickHandler(object sender, EventArgs args)
        {
            // This flag is set on entry and blocks repeated taps from building a second navigation
            // stack while the first is still awaited; it is cleared when the handler ends.
            if (isWaitingClickContinue)
                return;

            isWaitingClickContinue = true;
            try
            {
                if (String.IsNullOrEmpty(Prefs.lastQuestionId))
                {
                    Acr.UserDialogs.UserDialogs.Instance.Alert("Вопрос не выбран");
                    return;
                }

                // Проверяем текущий не марафон.
                Marathon currentMarathon = null;
                if (Prefs.lastMarathonId > -1)
                {
                    currentMarathon = Prefs.GetMarathonList().list.FirstOrDefault(x => x != null && x.dateCreated == Prefs.lastMarathonId);
                    if (currentMarathon == null)
                    {
                        Acr.UserDialogs.UserDialogs.Instance.Alert("Предыдущий просмотренный марафон недоступен.");
                        return;
                    }
                }

                var source = DependencyService.Get<teacher.Services.MockDataStore>();
                // The null-conditional turns a missing config into a null question, which is
                // caught by the check that follows.
                var currentQuestion = source.config?.items.FirstOrDefault(x => x.id == Prefs.lastQuestionId);
                if (currentQuestion == null)
                {
                    Acr.UserDialogs.UserDialogs.Instance.Alert("Невозможно получить текущий вопрос");
                    return;
                }

                // Show last open question based on state prefs.
                if (currentMarathon == null)
                {
                    // -1 means no category was recorded for a non-marathon question.
                    if (Prefs.lastCategoryId == -1)
                    {
                        Acr.UserDialogs.UserDialogs.Instance.Alert("Раздел вопроса не определен");
                        return;
                    }
                    var categoryPage = new CategorySelectorPage();
                    // The category page builds the page for the menu item whose mask equals the
                    // stored category id. The branches below handle a ThemesPage, a
                    // QuestionBlocksPage or a CarouselPage.
                    var themesPage = categoryPage.GetNextPage(categoryPage.menuItems.FirstOrDefault(x => (int)x.mask == Prefs.lastCategoryId));
                    var nav = new NavigationPage(categoryPage);
                    // Pages are pushed without animation onto a stack that is not yet shown, so
                    // the back button later retraces category, theme and question.
                    await nav.Navigation.PushAsync(themesPage, false);
                    if (themesPage is ThemesPage)
                    {
                        var tp = themesPage as ThemesPage;
                        // SingleOrDefault throws if the question belongs to more than one theme,
                        // and the outer catch reports that as a critical error.
                        var curr = tp.menuItems.SingleOrDefault(x => x.items.Contains(currentQuestion));
                        if (curr == null)
                        {
                            Acr.UserDialogs.UserDialogs.Instance.Alert("Определение категории вопроса не удалось");
                            return;
                        }
                        // A questionBlockSize of -1 turns blocking off. With a block size of 20, a
                        // theme of 15 questions opens the carousel directly, while a theme of 50
                        // goes through the block page.
                        if (curr.items.Count <= Prefs.questionBlockSize || Prefs.questionBlockSize == -1)
                        {
                            // IndexOf gives the carousel the starting position of the current
                            // question inside the theme.
                            await nav.Navigation.PushAsync(new teacher.Views.CarouselPage(curr.items, curr.fullName, curr.items.IndexOf(currentQuestion)), false);
                        }
                        else
                        {
                            var blockPage = new QuestionBlocksPage(curr.items, curr.fullName);
                            // Yields until the block page has filled its filtered list, because
                            // the block search below needs entries.
                            while (blockPage.filteredList.Count == 0)
                                await System.Threading.Tasks.Task.Yield();
                            await nav.Navigation.PushAsync(blockPage, false);

                            var bl = blockPage.filteredList.FirstOrDefault(x => x.itemsPack.Exists(y => y.id == currentQuestion.id));
                            if (bl == null)
                            {
                                Acr.UserDialogs.UserDialogs.Instance.Alert("Нет соответствующего блока на странице с вопросами.");
                                return;
                            }

                            // The block page opens the block holding this question.
                            blockPage.Select(currentQuestion);
                        }
                    }
                    else if (themesPage is QuestionBlocksPage)
                    {
                        var page = themesPage as QuestionBlocksPage;

                        while (page.filteredList.Count == 0)
                            await System.Threading.Tasks.Task.Yield();

                        var bl = page.filteredList.FirstOrDefault(x => x.itemsPack.Exists(y => y.id == currentQuestion.id));
                        if (bl == null)
                        {
                            Acr.UserDialogs.UserDialogs.Instance.Alert("Нет соответствующего блока на странице с вопросами.");
                            return;
                        }

                        page.Select(currentQuestion);
                    }
                    else if (themesPage is teacher.Views.CarouselPage)
                    {
                        var page = themesPage as teacher.Views.CarouselPage;
                        // A single yield gives the carousel a chance to build its list before it
                        // is searched.
                        await System.Threading.Tasks.Task.Yield();
                        var curr = page.list.FirstOrDefault(x => x.dataItem.id == currentQuestion.id);
                        if (curr == null)
                        {
                            Acr.UserDialogs.UserDialogs.Instance.Alert("Не удалось открыть вопрос.");
                            return;
                        }
                        // Jumps straight to the found question without scroll animation.
                        page.ScrollTo(page.list.IndexOf(curr), false);
                    }

                    // The finished stack replaces the current detail page only after every push
                    // and lookup has succeeded.
                    await MenuPage.rootPage.NavigateFromMenu(nav);
                }
                else
                {
                    // The marathon list is the root, so going back from the blocks returns to the
                    // list of marathons.
                    var pageNav = new MarathonListPage();
                    var nav = new NavigationPage(pageNav);
                    var blockPage = new QuestionBlocksPage(currentMarathon);
                    await nav.Navigation.PushAsync(blockPage, false);
                    // The page is pushed before waiting here, so the marathon's blocks are filled
                    // while the page is already on the stack; the block search below needs a
                    // non-empty list. A marathon with no questions pops the page instead.
                    while (blockPage.filteredList.Count == 0 && nav.Navigation.NavigationStack.Contains(blockPage))
                        await System.Threading.Tasks.Task.Yield();
                    var bl = blockPage.filteredList.FirstOrDefault(x =>  x.itemsPack.Exists(y => y.id == currentQuestion.id));
                    if (bl == null)
                    {
                        Acr.UserDialogs.UserDialogs.Instance.Alert("Нет блока соответствующего блока на странице с вопросами. Обновите список через свайп вниз.");
                        return;
                    }
                    blockPage.Select(currentQuestion);
                    await MenuPage.rootPage.NavigateFromMenu(nav);
                }
            }
            catch(Exception e)
            {
                Acr.UserDialogs.UserDialogs.Instance.Alert("Critical error");
                // The handler is async void, so exceptions are caught here instead of being lost;
                // they are reported with the method's full name.
                ApiManager.ReportError.Invoke("teacher.Views.BaseLandingPage.ContinueClickHandler", e);
            }
            finally
            {
                // Runs on every path, including the early returns after alerts, so a later tap
                // always works.
                isWaitingClickContinue = false;
            }
        }
    }
}
