/*
 * Builds a list of question categories filtered by a type mask, one row per matching category,
 * each holding that category's questions, and shows per-row progress counted from stored
 * preferences. The constructor fills menuItems and UpdateItems computes the counts. OnAppearing
 * recomputes them when the user returns from a question page and slides the last tapped row back
 * into place. A tap first awaits the interstitial ad hook if one is set, then opens either a block
 * page or a carousel, depending on how the question count compares with Prefs.questionBlockSize.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Acr.UserDialogs;
using teacher.module.Extensions;
using teacher.module.Models;
using teacher.module.Services;
using teacher.module.Views;
using teacher.Services;
using teacher.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using teacher.ViewModels;

namespace teacher.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ThemesPage : BaseContentPage
    {
        /// <summary>
        /// Row view model. Only progress, errors, success, progressColor, finished and trX notify
        /// bindings on change; title, name, fullName, category and items are set once in the object
        /// initializer and are not expected to change while shown.
        /// </summary>
        public class Item : BaseViewModel
        {
            private string m_title = null;
            public string title
            {
                get { return m_title; }
                set { m_title = value; }
            }
            
            public string name = null;
            public string fullName = null;
            public module.Models.QuestionCategory category = null;
            public List<module.Models.QuestionItem> items = null;
            
            private string m_progress = null;
            public string progress
            {
                get { return m_progress; }
                set
                {
                    m_progress = value;
                    this.OnPropertyChanged();
                }
            }
            
            private string m_errors = null;
            public string errors
            {
                get { return m_errors; }
                set
                {
                    m_errors = value;
                    this.OnPropertyChanged();
                }
            }

            private string m_success = null;
            public string success
            {
                get { return m_success; }
                set
                {
                    m_success = value;
                    this.OnPropertyChanged();
                }
            }

            Color m_progressColorValue;
            /// <summary>
            /// Plain backing property with no change notification; setting it directly instead of
            /// progressColor leaves bound views showing the old colour.
            /// </summary>
            public Color m_progressColor
            {
                get { return m_progressColorValue; }
                set { m_progressColorValue = value; }
            }

            public Color progressColor
            {
                get { return m_progressColor; }
                set
                {
                    m_progressColor = value;
                    this.OnPropertyChanged();
                }
            }

            bool m_finishedValue = false;
            /// <summary>
            /// Like m_progressColor, this skips notification; assign finished when the UI must
            /// refresh.
            /// </summary>
            public bool m_finished
            {
                get { return m_finishedValue; }
                set { m_finishedValue = value; }
            }

            public bool finished
            {
                get { return m_finished; }
                set
                {
                    m_finished = value;
                    this.OnPropertyChanged();
                }
            }

            private float m_trX = 0;
            public float trX
            {
                get { return m_trX; }
                // Unlike the other notifying properties, trX goes through the base class
                // SetProperty helper.
                set { this.SetProperty(ref m_trX, value); }
            }

            /// <summary>
            /// trX starts at 0, the resting position that AnimateBack brings a row back to.
            /// </summary>
            public Item(BaseContentPage content) : base(content)
            {
                m_trX = 0f;
            }

            /// <summary>
            /// Jumps the row to an offset of 20, holds it there 300 ms, then steps it back by 1
            /// every 10 ms, so the return takes about 20 steps or 200 ms more. Each step is a whole
            /// number, so the loop stops at exactly 0.
            /// </summary>
            public async Task AnimateBack()
            {
                this.trX = 20;
                await Task.Delay(300);
                while (this.trX > 0)
                {
                    this.trX -= 1;
                    await Task.Delay(10);
                }
            }
        }
        
        public ObservableCollection<Item> menuItems { get; } = new ObservableCollection<Item>();

        Item m_previousClickItem = null;
        
        public ThemesPage(module.Models.QuestionTypeMask mask, string title = null)
        {
            InitializeComponent();
            
            // Replaces the collection created by the initializer; this happens before
            // BindingContext is set, so bindings only ever see this one.
            menuItems = new ObservableCollection<Item>();
            
            if (title != null)
            {
                Title = title;
            }

            var store = DependencyService.Get<MockDataStore>();
            
            var config = store.config;

            var hasMultiple = config.ItemTypeHasMultipleCategories(mask);

            int offsetIndex = 1;

            module.Models.QuestionTypeMask lastType = module.Models.QuestionTypeMask.None;

            // With this config tag, titles drop the numeric "index + 1." prefix.
            var forceOneListOnly = config.cfg.HasTag("oneListOnly");

            if (hasMultiple)
            {
                config.categories.ForEach(x =>
                {
                    // HasFlag is true when every bit of the category mask is also in mask, so a
                    // category whose mask is None passes for any mask.
                    if (mask.HasFlag(x.mask))
                    {
                        if (lastType != x.mask)
                        {
                            offsetIndex = 1;
                        }
                        lastType = x.mask;
                    
                        
                            
                            // For example, a category with index 2 gets the title "3. " followed
                            // by its name with type, unless forceOneListOnly is set.
                            var themeName = forceOneListOnly ? $"{x.GetNameWithType()}" : $"{x.index + 1}. {x.GetNameWithType()}";
                            // The row's questions are those whose itemType equals this category's
                            // mask and whose category equals its name; the list may be empty.
                            menuItems.Add(new Item(this) {title = themeName, name = x.name, fullName = x.GetNameWithType(false), category = x, items = config.items.FindAll(xd => xd.itemType == x.mask && xd.category == x.name)});

                        offsetIndex++;
                    }
                });
            }
            else
            {
                config.categories.ForEach(x =>
                {
                    if (mask.HasFlag(x.mask))
                    {
                        if (lastType != x.mask)
                        {
                            offsetIndex = 1;
                        }
                        lastType = x.mask;
                        // When each type has a single category, the title uses the full or the
                        // short name, depending on Prefs.useFullCategories.
                        var themeName = forceOneListOnly ? $"{(Prefs.useFullCategories ? x.name : x.shortName)}" : $"{x.index + 1}. {(Prefs.useFullCategories ? x.name : x.shortName)}";
                            
                            menuItems.Add(new Item(this) {title = themeName, name = x.name, fullName = x.GetNameWithType(false), category = x, items = config.items.FindAll(xd => xd.itemType == x.mask && xd.category == x.name)});
                        
                        offsetIndex++;
                    }
                });
            }

            UpdateItems();

            BindingContext = this;

            itemList.ItemTapped += OnItemTapped;
        }

        /// <summary>
        /// Runs only when the page is garbage collected, not when it is popped, so the handler
        /// stays attached until then.
        /// </summary>
        ~ThemesPage()
        {
            itemList.ItemTapped -= OnItemTapped;
        }
        
        /// <summary>
        /// For each row, attempted counts questions with any tries and success counts questions
        /// marked done. errors counts only questions that are not done but have errors. Example: 10
        /// questions, 4 tried, 3 done, 1 with errors only gives progress "4/10", success "3" and
        /// errors "1".
        /// </summary>
        void UpdateItems()
        {
            foreach (var item in menuItems)
            {
                int attempted = 0;
                int success = 0;
                int errors = 0;
                item.items.ForEach(x =>
                {
                    if (Prefs.GetItemTries(x) > 0)
                    {
                        attempted++;
                    }

                    if (Prefs.GetItemDone(x) > 0)
                    {
                        success++;
                    }
                    else if (Prefs.GetItemErrors(x) > 0)
                    {
                        errors++;
                    }
                });

                item.progress = $"{attempted}/{item.items.Count}";
                // The success and error counts are blanked when nothing has been tried or every
                // question is done.
                if (attempted == 0 || success == item.items.Count)
                {
                    item.success = "";
                    item.errors = "";
                }
                else
                {
                    item.progress = $"{attempted}/{item.items.Count}";
                    item.success = $"{success}";
                    item.errors = $"{errors}";
                }

                // Green needs every question done and every done question counted as tried. An
                // empty row has all counts at 0, so it shows "0/0" in green and counts as
                // finished.
                item.progressColor = success == item.items.Count && success == attempted ? "#39c271".GetColor() : "#5b5b5d".GetColor();
                item.finished = success == item.items.Count;
            }
        }

        protected override void OnAppearing()
        {
            UpdateItems();
            
            // Only set after a tap, so the first appearance skips this; AnimateBack is not awaited
            // and runs while the list scrolls.
            if (m_previousClickItem != null)
            {
                m_previousClickItem.AnimateBack();
                itemList.ScrollTo(m_previousClickItem, ScrollToPosition.MakeVisible, true);
            }

            base.OnAppearing();
        }

        async void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // The ad hook is awaited, so navigation waits until the ad completes.
            if (ApiManager.InterstitialAdsEvent != null) await ApiManager.InterstitialAdsEvent();

            var item = (Item)e.Item;

            m_previousClickItem = item;

            // A block size of -1 turns blocks off. For example, with a size of 20, a row of 45
            // questions opens QuestionBlocksPage, while a row of 15 goes straight to the carousel.
            if (item.items.Count > Prefs.questionBlockSize && Prefs.questionBlockSize != -1)
            {
                await Navigation.PushAsync(new QuestionBlocksPage(item.items, item.fullName));
            }
            else
            {
                await Navigation.PushAsync(new CarouselPage(item.items, item.fullName, -1, false));
            }
            
            // Waits briefly after the push before clearing the selection, so the row's highlight
            // is removed and the same row can be selected again.
            await Task.Delay(200);

            itemList.SelectedItem = null;
        }

        void OnSideMenuClicked(object sender, EventArgs e)
        {
            // Opens the settings entry through the root menu page's navigation.
            MenuPage.rootPage.NavigateFromMenu((int)MenuElementType.Settings);
        }
    }
}
