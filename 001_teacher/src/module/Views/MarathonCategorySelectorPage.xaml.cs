/*
 * Builds a new marathon from the question categories the user ticks. The checkbox items form a
 * two-level list: clicking a category row sets its children, and clicking a child recomputes its
 * owner's state. CreateNew turns the ticked child rows into (type mask, short category name)
 * filters and selects the matching questions from the MockDataStore config. It can optionally
 * strip entries with identical question text, then shuffles the question ids and appends the
 * marathon to the list kept in Prefs. Both action buttons await CreateNew and then open the
 * marathon list page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using teacher.module.Models;
using System.Diagnostics;
using System.Threading.Tasks;
using teacher.module.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using teacher.Services;
using teacher.Views;
using Acr.UserDialogs;

namespace teacher.module.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MarathonCategorySelectorPage : BaseContentPage
    {
        private bool _removeDuplicates;
        private bool _removeDuplicatesVisible;

        /// <summary>
        /// Bound flag read by CreateNew; when true, questions with identical text are pruned before
        /// the marathon is built.
        /// </summary>
        public bool removeDuplicates
        {
            get { return _removeDuplicates; }
            set
            {
                _removeDuplicates = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Raises change notification so bound views can react; nothing on this page sets it after
        /// construction.
        /// </summary>
        public bool removeDuplicatesVisible
        {
            get { return _removeDuplicatesVisible; }
            set
            {
                _removeDuplicatesVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Flat list holding both category rows and their child rows; a child links to its category
        /// through owner.
        /// </summary>
        public ObservableCollection<CheckboxItem> items { get; set; }

        public MarathonCategorySelectorPage()
        {
            // Created before InitializeComponent and before the page binds to itself, so the
            // collection exists when bindings are read.
            items = new ObservableCollection<CheckboxItem>();
            InitializeComponent();
            removeDuplicates = false;
            BindingContext = this;
            Init();
        }

        async void Init()
        {
        }

        private void CategoryCheckbox_OnClick(object sender, EventArgs e)
        {
            // The tapped view's BindingContext is the CheckboxItem it shows.
            var layout = (BindableObject)sender;
            var checkboxCategory = (CheckboxItem)layout.BindingContext;
            checkboxCategory.isChecked = !checkboxCategory.isChecked;

            // Example: with children X and Y under category C, clicking C copies its new state to
            // both. If X is then unchecked, C is unchecked too. Checking X again while Y is
            // checked turns C back on.
            if (checkboxCategory.isCategory)
                foreach (var item in items)
                    if (item.owner == checkboxCategory)
                        item.isChecked = checkboxCategory.isChecked;
                    else { }
            else if (checkboxCategory.owner != null)
                checkboxCategory.owner.isChecked = items.ToList().FindAll(x => x != null && x.owner == checkboxCategory.owner).All(x => x.isChecked == true);
        }

        async void EditButtonCategory_Clicked(object sender, EventArgs e)
        {
            await CreateNew();

            MenuPage.rootPage.NavigateFromMenu((int)PageEnum.marathonListPage);
        }

        public async Task CreateNew()
        {
            // An empty or null title falls back to a fixed default name.
            string headerName = titleEntry.Text;
            if (string.IsNullOrEmpty(headerName))
                headerName = "Марафон-1";

            MarathonList marathonList = Prefs.GetMarathonList();
            var newType = QuestionTypeMask.None;

            List<KeyValuePair<QuestionTypeMask, string>> masks = new List<KeyValuePair<QuestionTypeMask, string>>();
            // Only ticked child rows contribute a filter; category rows are skipped because their
            // state has already been copied to their children.
            foreach (CheckboxItem item in items)
            {
                if (item.isChecked && !item.isCategory)
                {
                    newType |= item.mask;
                    masks.Add(new KeyValuePair<QuestionTypeMask, string>(item.mask, item.shortCategoryName));
                }
            }

            Marathon marathon = new Marathon() { name = headerName, dateCreated = DateTime.Now.Ticks};

            List<QuestionItem>? questions;

            // A question matches a filter when its type equals the mask and the filter's name is
            // null or equals its short category, so a null name accepts every category of that
            // type. With that tag present in the config, questions tagged bad are also excluded.
            if (DependencyService.Get<MockDataStore>().config.cfg.HasTag("a43572"))
                questions = DependencyService.Get<MockDataStore>().config.items.FindAll(x => masks.Any(m => m.Key == x.type && (m.Value == null || m.Value == x.shortCategory)) && !x.HasTag("bad"));
            else
                questions = DependencyService.Get<MockDataStore>().config.items.FindAll(x => masks.Any(m => m.Key == x.type && (m.Value == null || m.Value == x.shortCategory)));

            // When no question matches, nothing is saved; the alert is shown and control returns
            // to the caller, which still navigates.
            if (questions is null || questions.Count == 0)
            {
                await UserDialogs.Instance.AlertAsync("Нет вопросов", "", "OK");
                return;
            }

            if (removeDuplicates)
                await RemoveDuplicates(questions);

            // Only question ids are stored, and their order is randomised after any pruning.
            marathon.questions.AddRange(questions.ConvertAll(x => new MarathonQuestion() { id = x.id }));

            marathon.questions.Shuffle();

            marathonList.list.Add(marathon);
            // The whole list is written back to Prefs after the new marathon is appended.
            Prefs.SetMarathonList(marathonList);
        }

        /// <summary>
        /// Keeps one entry per question text, in place. For each index i from the end, every other
        /// index j with the same text is removed, and i moves down when the removed entry sat
        /// before it. Example: for [A,B,A], i=2 finds A at 0 and removes it, then i becomes 1,
        /// leaving [B,A] with removeCount 1.
        /// </summary>
        async Task RemoveDuplicates(List<QuestionItem>? all)
        {
            int removeCount = 0;
            for (int i = all.Count - 1; i >= 0; i--)
                for (int j = all.Count - 1; j >= 0; j--)
                {
                    if (i == j)
                        continue;

                    if (all[i].question == all[j].question)
                    {
                        removeCount++;
                        all.RemoveAt(j);
                        // The kept entry moves down when an entry before it is removed.
                        if (j < i)
                            i--;
                        continue;
                    }
                }
            Debug.WriteLine($"Убрано дубликатов {removeCount}");

            // The prompt appears only when something was removed. Accepting opens the marathon
            // list page before the marathon is saved, and the caller navigates there again
            // afterwards.
            if (removeCount <= 0)
                return;

            var answer = await UserDialogs.Instance.ConfirmAsync($"Убрано {removeCount} дубликатов вопросов.\nПерейти в 'Списки марафонов'", null, "Да", "Нет");

            if (answer)
                MenuPage.rootPage.NavigateFromMenu((int)PageEnum.marathonListPage);
        }

        private void NavigateButton_Clicked(object sender, EventArgs e)
        {
            // Opens the settings page through the root menu page.
            MenuPage.rootPage.NavigateFromMenu((int)MenuElementType.Settings);
        }

        async void CreateButton_Clicked(object sender, EventArgs e)
        {
            // CreateNew is awaited first, so the new marathon is stored before the list page
            // opens.
            await CreateNew();
            MenuPage.rootPage.NavigateFromMenu((int)PageEnum.marathonListPage);
        }
    }
}
