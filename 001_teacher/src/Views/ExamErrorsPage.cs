/*
 * Shows answered exam items with per-answer colours and an error count, plus a picker that narrows
 * them by question type. The constructor first colours and counts the items through FillErrorList,
 * then keeps the result in srcList as the unfiltered source. It then builds filter entries only
 * for configured item types that actually occur among the items. OnFilterChanged rebuilds list
 * from srcList, and a tap opens a CarouselPage over the current list at the tapped item. The page
 * is its own BindingContext, so list and filterList reach the view through OnPropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using teacher.Services;
using teacher.module.Extensions;
using teacher.ViewModels;
using teacher.module.Models;
using teacher.module.Views;
using Xamarin.Forms.Internals;

namespace teacher.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExamErrorsPage : BaseContentPage
    {
        /// <summary>
        /// Picker entry whose mask selects item types; the leading "all_questions" entry keeps the
        /// default mask and is handled by index instead.
        /// </summary>
        public class FilterItem : BaseViewModel
        {
            private string _name;

            public string name
            {
                get => _name;
                set => SetProperty(ref _name, value);
            }

            public module.Models.QuestionTypeMask mask;

            public FilterItem(string n) : base(null)
            {
                name = n;
            }
        }

        public List<ExamPage.ExamCarouselItem> srcList;
        private List<ExamPage.ExamCarouselItem> _list;
        private List<FilterItem> _filterList;
        public List<ExamPage.ExamCarouselItem> list { get => _list; set => _list = value; }
        public List<FilterItem> filterList { get => _filterList; set => _filterList = value; }

        public ExamErrorsPage(List<ExamPage.ExamCarouselItem> items)
        {
            _list = new List<ExamPage.ExamCarouselItem>();
            _filterList = new List<FilterItem>();

            InitializeComponent();

            FillErrorList(items);

            // Taken after FillErrorList so filtered views keep the colours and error counts; every
            // filter starts from this copy, never from the current list.
            srcList = new List<ExamPage.ExamCarouselItem>(list);

            var dataStore = DependencyService.Get<MockDataStore>();
            filterList.Add(new FilterItem("all_questions"));
            foreach (var i in dataStore.config.cfg.itemTypes)
            {
                var countedTypes = new List<module.Models.QuestionTypeMask>();
                // Skips item types whose name already has an entry, so repeated names in the
                // config yield one entry.
                if (filterList.FirstOrDefault(x => x.name == i.name) == null)
                {
                    // A single-category mask qualifies if any item matches it. A multi-category
                    // mask qualifies only when the number of distinct matching item types equals
                    // its category count, e.g. a three-category mask needs all three types
                    // present. countedTypes makes each type count once.
                    if (!dataStore.config.ItemTypeHasMultipleCategories((module.Models.QuestionTypeMask)i.mask) && list.FirstOrDefault(x => ((module.Models.QuestionTypeMask)i.mask).HasFlag(x.dataItem.itemType)) != null || dataStore.config.ItemTypeHasMultipleCategories((module.Models.QuestionTypeMask)i.mask) && list.Count(x =>
                    {
                        if (((module.Models.QuestionTypeMask)i.mask).HasFlag(x.dataItem.itemType) && !countedTypes.Contains(x.dataItem.itemType))
                        {
                            countedTypes.Add(x.dataItem.itemType);
                            return true;
                        }
                        return false;
                    }) == dataStore.config.GetItemTypeCategoriesCount((module.Models.QuestionTypeMask)i.mask))
                    {
                        filterList.Add(new FilterItem(i.name)
                        {
                            mask = (module.Models.QuestionTypeMask)i.mask
                        });
                    }
                }
            }
            OnPropertyChanged(nameof(filterList));
            BindingContext = this;
        }

        private async void OnItemTapped(object c, EventArgs e)
        {
            // Fades to 0.6 over 100 ms as tap feedback; opacity is restored after the navigation
            // push completes.
            await ((StackLayout)c).FadeTo(0.6f, 100);
            // Matches on dataItem and searches the current, possibly filtered, list, so the index
            // lines up with the list handed to the carousel.
            var item = list.IndexOf(list.Find(x => x.dataItem == ((ExamPage.ExamCarouselItem)((BindableObject)c).BindingContext).dataItem));
            await Navigation.PushAsync(new CarouselPage(list, "incorrectly_answered", item));
            ((StackLayout)c).Opacity = 1;
        }

        private void FillErrorList(List<ExamPage.ExamCarouselItem> c)
        {
            try
            {
                list = new List<ExamPage.ExamCarouselItem>(c);
                foreach (var l in list)
                {
                    // Reset so a repeated fill does not add to an earlier count.
                    l.errors = 0;
                    foreach (var a in l.answers)
                    {
                        if (a.marked)
                        {
                            // An answer is right when its position in answers is listed in
                            // sortedRightAnswers; a marked right answer is coloured but not
                            // counted.
                            if (l.sortedRightAnswers.Contains(l.answers.IndexOf(a)))
                                a.color = UIExtensions.GetColor("rightAnswerItemButtonCheckedColor");
                            else
                            {
                                a.color = UIExtensions.GetColor("wrongAnswerItemButtonCheckedColor");
                                l.errors++;
                            }
                        }
                        else if (module.Services.Prefs.showRightAnswerInExamErrors && l.sortedRightAnswers.Contains(l.answers.IndexOf(a)))
                        {
                            // With this preference on, a missed right answer is highlighted and
                            // also counted, so one wrong mark plus one missed right answer gives
                            // errors = 2.
                            a.color = UIExtensions.GetColor("rightAnswerItemButtonMarkedColor");
                            l.errors++;
                        }
                    }
                }
                OnPropertyChanged(nameof(list));
            }
            catch (Exception)
            {
            }
        }

        private void OnFilterChanged(object c, EventArgs e)
        {
            var p = (Picker)c;
            var index = p.SelectedIndex;
            // Index 0 is "all_questions" and -1 means no selection; both restore the full source
            // list. Other indexes assume the picker order matches filterList.
            if (index <= 0)
            {
                list = new List<ExamPage.ExamCarouselItem>(srcList);
            }
            else
            {
                list = new List<ExamPage.ExamCarouselItem>(srcList.FindAll(x => filterList[index].mask.HasFlag(x.dataItem.itemType)));
            }
            OnPropertyChanged(nameof(list));
        }

        private void OnHomeTapped(object c, EventArgs e)
        {
            MenuPage.rootPage.NavigateFromMenu((int)MenuElementType.Settings);
        }
    }
}
