/*
 * Implements a search screen that matches a query against each configured question's text and
 * answers, ranks hits by the user's recorded error count, and lets a picker narrow them by
 * question type. Typing is debounced in OnTextChanged, which then calls OnSearch. OnSearch fills
 * filtered with every match, derives fullfiltered through the current type filter with a 100-item
 * cap, and rebuilds the picker's choices. OnFilterSelection re-derives fullfiltered from filtered
 * when the type changes, without searching again. Tapping a row opens a carousel over fullfiltered
 * once the paid-feature or ad checks pass.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using teacher.Services;
using teacher.ViewModels;
using teacher.module.Models;
using teacher.module.Services;
using teacher.module.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;

namespace teacher.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchPage : BaseContentPage
    {
        /// <summary>
        /// One search hit bound to a row of the results list.
        /// </summary>
        public class ListItem : BaseViewModel
        {
            public ListItem(BaseContentPage content) : base(content)
            {
            }

            private QuestionItem _dataItem;
            public QuestionItem dataItem { get => _dataItem; set => SetProperty(ref _dataItem, value); }
            private string _errors;
            /// <summary>
            /// Stays null for questions without errors, so only rows with errors get a count
            /// caption.
            /// </summary>
            public string errors { get => _errors; set => SetProperty(ref _errors, value); }
            /// <summary>
            /// Error count used as the sort key, or 0 when there are none.
            /// </summary>
            public int order;
        }
        public class FilterItem : BaseViewModel
        {
            public FilterItem(BaseContentPage content, string n) : base(content)
            {
                name = n;
            }
            private string _name;
            public string name { get => _name; set => SetProperty(ref _name, value); }
            
            /// <summary>
            /// Matched with HasFlag against each item's itemType, so one filter can cover several
            /// types.
            /// </summary>
            public QuestionTypeMask mask;
        }
        /// <summary>
        /// Replaced wholesale rather than edited, so each replacement is followed by
        /// OnPropertyChanged(nameof(list)); the auto-property raises nothing itself.
        /// </summary>
        public ObservableCollection<ListItem> list { get; set; } = new ObservableCollection<ListItem>();
        /// <summary>
        /// Every match of the last query, sorted, before any type filter or cap.
        /// </summary>
        List<ListItem> filtered = new List<ListItem>();
        /// <summary>
        /// The type-filtered, capped subset that is shown and handed to the carousel.
        /// </summary>
        List<ListItem> fullfiltered = new List<ListItem>();
        bool _showFilter;
        public bool showFilter { get => _showFilter; 
            set { _showFilter = value; OnPropertyChanged(nameof(showFilter)); } 
        }
        public ObservableCollection<FilterItem> filterList { get; set; } = new ObservableCollection<FilterItem>();
        /// <summary>
        /// Picker index into filterList: -1 before any choice, 0 for the "all" entry, above 0 for a
        /// specific type.
        /// </summary>
        int curFilter = -1;
        bool TimerOn;
        DateTime LastClick;

        public SearchPage()
        {
            InitializeComponent();
            curFilter = -1;
            showFilter = false;

            BindingContext = this;

            // For non-full versions where search is ad-gated, an ad is offered on opening; the
            // result is not awaited, so the page builds regardless.
            if (!Prefs.IsFullVersion() && ProjectSettings.videoAdsFeatures.Contains(PaidFeature.Search))
            {
                AskForAds(true);
            }
        }
        /// <summary>
        /// Debounce: every keystroke restamps LastClick, and only a wait that finishes at least 0.5
        /// s after the latest keystroke runs the search. Keys at 0 s and 0.6 s: the first wait ends
        /// at 0.8 s, only 0.2 s after the last key, and is skipped; the second ends at 1.4 s and
        /// searches.
        /// </summary>
        async void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            LastClick = DateTime.Now;
            TimerOn = true;
            await Task.Delay(800);
            if (TimerOn)
            {
                if ((DateTime.Now - LastClick).TotalSeconds >= 0.5)
                {
                    TimerOn = false;
                    OnSearch(sender, null);
                }
            }

        }
        void OnSearch(object c, EventArgs e)
        {
            try
            {
                // Query and candidate texts are lowercased and map ё to е and й to и, so either
                // spelling matches. A null Text throws and is absorbed by the catch below, leaving
                // the results unchanged.
                string _m_filter = (c as SearchBar).Text.ToLower().Replace('ё', 'е').Replace('й', 'и');
                fullfiltered.Clear();
                filtered.Clear();

                // A blank query clears the results but leaves the picker choices as they were.
                if (string.IsNullOrEmpty(_m_filter.Trim()))
                {
                    list.Clear();
                    return;
                }
                MockDataStore _m_dataStore = DependencyService.Get<MockDataStore>();
                if (!string.IsNullOrEmpty(_m_filter))
                {
                    foreach (QuestionItem item in _m_dataStore.config.items)
                    {
                        // An item is a hit if the query occurs in its question or in any of its
                        // answers.
                        if (!item.question.ToLower().Replace('ё', 'е').Replace('й', 'и').Contains(_m_filter)
                            && !item.answers.Exists((x) => x.ToLower().Replace('ё', 'е').Replace('й', 'и').Contains(_m_filter)))
                        {
                            continue;
                        }

                        int errors = Prefs.GetItemErrors(item);
                        if (errors > 0)
                        {
                            filtered.Add(new ListItem(this) { dataItem = item, errors = string.Format("({0} ошибок)", errors), order = errors});

                        }
                        else
                        {
                            filtered.Add(new ListItem(this) { dataItem = item, order = 0 });

                        }
                    }
                    // Descending by error count: orders 0, 3, 1 become 3, 1, 0.
                    filtered.Sort((left, right) => -left.order + right.order);
                    // The bounds check guards against a curFilter left over from an earlier,
                    // longer filterList.
                    if (curFilter > 0 && curFilter < filterList.Count)
                    {
                        fullfiltered = new List<ListItem>(filtered.FindAll((ListItem c) => filterList[curFilter].mask.HasFlag(c.dataItem.itemType)));
                    }
                    else
                    {
                        fullfiltered = new List<ListItem>(filtered);
                    }

                    if (fullfiltered.Count > 100)
                    {
                        fullfiltered.RemoveRange(100, fullfiltered.Count - 100);
                    }

                }
                // While a specific type is selected, the visible list is not replaced here.
                if (curFilter <= 0)
                {
                    list = new ObservableCollection<ListItem>(fullfiltered);
                    OnPropertyChanged(nameof(list));
                }
                // Index 0 is always the "all" entry with mask None, which is why index 0 and -1
                // both mean unfiltered.
                var filters = new List<FilterItem>
                {
                    new FilterItem(this, "Все")
                    {
                        mask = QuestionTypeMask.None,
                    }
                };

                foreach (TypeItem x in _m_dataStore.config.cfg.itemTypes)
                {
                    // A type is offered only once per name, and only if at least one hit in the
                    // unfiltered results matches its mask.
                    if (!filters.Exists(f => f.name == x.name) && filtered.FirstOrDefault(xx => ((QuestionTypeMask)x.mask).HasFlag(xx.dataItem.itemType)) != null)
                    {
                        filters.Add(new FilterItem(this, x.name) { mask = (QuestionTypeMask)x.mask });
                    }
                }
                // Keeps the selected type in the picker even if the new query has no hits for it,
                // then reselects it by mask, since its position may have moved.
                if (curFilter > 0 && curFilter < filterList.Count)
                {
                    var selected = filterList[curFilter];
                    filterList.Clear();
                    filters.ForEach((c) => { filterList.Add(c); });
                    if (!filters.ToList().Exists(x => x.mask == selected.mask))
                    {
                        filterList.Add(selected);
                    }
                    ExpType.SelectedIndex = filterList.IndexOf(filterList.Where(x => x.mask == selected.mask).FirstOrDefault());
                    // The picker is shown only when there is something besides "all" to choose.
                    showFilter = filterList.Count > 1;
                }
                else
                {
                    filterList.Clear();
                    filters.ForEach((c) => { filterList.Add(c); });
                    showFilter = filterList.Count > 1;
                }
            }
            catch (System.Exception) { /* ignore */ }

        }
        void OnFilterSelection(object c, EventArgs e)
        {
            var picker = (Picker)c;
            if (picker.SelectedIndex == -1)
            {
                return;
            }

            // Re-filters the existing hits without running the text search again, with the same
            // 100-item cap OnSearch applies.
            curFilter = picker.SelectedIndex;
            if (curFilter > 0)
            {
                fullfiltered = new List<ListItem>(filtered.FindAll((c) => filterList[curFilter].mask.HasFlag(c.dataItem.itemType)));
            }
            else
            {

                fullfiltered = new List<ListItem>(filtered);
            }

            if (fullfiltered.Count > 100)
            {
                fullfiltered.RemoveRange(100, fullfiltered.Count - 100);
            }

            list = new ObservableCollection<ListItem>(fullfiltered);
            OnPropertyChanged(nameof(list));
        }


        async void Handle_ItemSelected(object c, EventArgs e)
        {
            // Non-full versions: a paid feature always stops here, after an optional move to the
            // upgrade page. An ad-gated feature continues only if AskForAds returns true.
            // Otherwise an interstitial runs when one is registered.
            if (!Prefs.IsFullVersion())
            {
                if (ProjectSettings.paidFeatures.Contains(PaidFeature.Search))
                {
                    if (await DisplayAlert("Полная версия", "Доступ к данной функции доступен в полной версии приложения", "Перейти", "Закрыть"))
                    {
                        try
                        {
                            await Navigation.PushModalAsync(new NavigationPage(new UserPage()));
                        }
                        catch { }
                    }
                    return;
                }
                else if (ProjectSettings.videoAdsFeatures.Contains(PaidFeature.Search))
                {
                    if (!await AskForAds(true))
                    {
                        return;
                    }
                }
                else if (ApiManager.InterstitialAdsEvent != null)
                {
                    await ApiManager.InterstitialAdsEvent();
                }
            }
            // The sender is the tapped row layout, whose BindingContext is its ListItem.
            var sitem = (StackLayout)c;

                    await sitem.FadeTo(0.6, 100);
                    var item = (ListItem)sitem.BindingContext;
                    // The predicate overload of IndexOf comes from the Xamarin.Forms.Internals
                    // extensions. It finds the row by reference to its QuestionItem, so the
                    // carousel opens on the tapped question within the shown subset.
                    var index = fullfiltered.IndexOf(x => x.dataItem == item.dataItem);
                    await Navigation.PushAsync(new CarouselPage(fullfiltered.ConvertAll((i) => i.dataItem), selectedIndex: index));
                // Undoes the tap fade once navigation has been awaited.
                sitem.Opacity = 1;
        }
    }


}
