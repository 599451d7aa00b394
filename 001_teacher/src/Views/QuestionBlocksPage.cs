/*
 * Splits a list of question items into numbered blocks and shows them as tappable rows, each with
 * a progress status. One constructor takes the items directly. The other takes a marathon and
 * looks up each of its question ids in the data store config. Setup packs the non-null items into
 * ListItem rows up to the block size, and UpdateErrors then sets each row's status text, error
 * count and colour. UpdateErrors runs again on every OnAppearing. A tap plays the row's click
 * animation and pushes a CarouselPage; the row is remembered so that, on return, it slides back
 * and is scrolled into view.
 */
using Acr.UserDialogs;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using teacher.module.Extensions;
using teacher.module.Models;
using teacher.module.Services;
using teacher.module.Views;
using teacher.Services;
using teacher.ViewModels;
using Xamarin.CommunityToolkit.Converters;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuestionBlocksPage : BaseContentPage
    {
        /// <summary>
        /// One block row: its questions, the keys Setup groups by, and bound display properties.
        /// SetProperty raises change notifications, so each animation step shows up in the bound
        /// view.
        /// </summary>
        public class ListItem : BaseViewModel
        {
            /// <summary>
            /// The block's questions in dataReserv order; Setup stops adding once the count reaches
            /// the block size.
            /// </summary>
            public List<QuestionItem> itemsPack;
            /// <summary>
            /// Passed to CarouselPage as its title in normal mode.
            /// </summary>
            public string titleCategory;
            /// <summary>
            /// Setup matches it against shortCategory, both to choose the block a question joins
            /// and to continue part numbering.
            /// </summary>
            public string filterCategory;
            /// <summary>
            /// Part number of this block, also shown in category; a new block gets the last
            /// same-category block's iterator plus one.
            /// </summary>
            public int iterator;
            /// <summary>
            /// In normal mode a question joins only a block whose mask equals its itemType.
            /// </summary>
            public QuestionTypeMask mask;

            private float _scale;
            public float scale
            {
                get => _scale;
                set
                {
                    SetProperty(ref _scale, value);
                }
            }

            private float _opacity;
            public float opacity
            {
                get => _opacity;
                set
                {
                    SetProperty(ref _opacity, value);
                }
            }

            private float _trX;
            public float trX
            {
                get => _trX;
                set
                {
                    SetProperty(ref _trX, value);
                }
            }

            private Color __color;
            public Color color
            {
                get => __color;
                set
                {
                    SetProperty(ref __color, value);
                }
            }

            private string _text;
            public string text
            {
                get => _text;
                set
                {
                    SetProperty(ref _text, value);
                }
            }

            private string _desc;
            public string desc
            {
                get => _desc;
                set
                {
                    SetProperty(ref _desc, value);
                }
            }

            private string _errors;
            public string errors
            {
                get => _errors;
                set
                {
                    SetProperty(ref _errors, value);
                }
            }

            private string _category;
            public string category
            {
                get => _category;
                set
                {
                    SetProperty(ref _category, value);
                }
            }

            /// <summary>
            /// Starts at scale 0.98 and opacity 0.5, then adds 0.005 to scale every ~10 ms, which
            /// takes about four steps to reach 1. The final assignments set both values exactly to
            /// their resting value of 1.
            /// </summary>
            public async Task AnimateClick()
            {
                scale = 0.98f;
                opacity = 0.5f;

                while (scale < 1f)
                {
                    scale = Math.Min(scale + .005f, 1f);
                    opacity += .05f;
                    await Task.Delay(10);
                }

                scale = 1f;
                opacity = 1f;
            }

            /// <summary>
            /// Shifts the row 20 units right, waits 300 ms, then moves it back one unit per ~10 ms,
            /// about twenty steps to 0.
            /// </summary>
            public async Task AnimateBack()
            {
                trX = 20f;

                await Task.Delay(300);

                while (trX > 0)
                {
                    trX -= 1f;
                    await Task.Delay(10);
                }
            }

            /// <summary>
            /// Sets the resting values so the row is drawn at normal size and position before any
            /// animation runs.
            /// </summary>
            public ListItem(BaseContentPage content) : base(content)
            {
                this.itemsPack = new List<QuestionItem>();
                this.scale = 1;
                this.opacity = 1;
                this.trX = 0;
            }
        }

        /// <summary>
        /// Rows bound by the view; Setup clears and refills it.
        /// </summary>
        public ObservableCollection<ListItem> filteredList { get; set; }
        /// <summary>
        /// Copy of the source questions; in marathon mode it holds null for any id not found in the
        /// config, and those entries are skipped.
        /// </summary>
        private List<QuestionItem> dataReserv;

        /// <summary>
        /// Row last opened in the carousel; OnAppearing animates it back and scrolls to it.
        /// </summary>
        private ListItem itemToResetAnimation = null;
        /// <summary>
        /// Blocks repeated taps while the click animation and the navigation run.
        /// </summary>
        private bool isClickBusy = false;

        /// <summary>
        /// The input is copied, so later changes to the caller's list do not alter the blocks.
        /// </summary>
        public QuestionBlocksPage(List<QuestionItem> input, string title = null)
        {
            InitializeComponent();

            filteredList = new ObservableCollection<ListItem>();

            dataReserv = new List<QuestionItem>(input);
            BindingContext = this;

            if (title != null)
            {
                this.Title = title;
            }

            Setup();
        }

        private Marathon marathon = null;

        /// <summary>
        /// A non-null marathon field switches UpdateErrors, block grouping and navigation to
        /// marathon mode.
        /// </summary>
        public QuestionBlocksPage(Marathon marathon)
        {
            InitializeComponent();

            filteredList = new ObservableCollection<ListItem>();
            this.marathon = marathon;

            var dataStore = DependencyService.Get<MockDataStore>();
            // Each marathon question maps to the config item with the same id, or to null if there
            // is none.
            dataReserv = new List<QuestionItem>(this.marathon.questions.ConvertAll(x => dataStore.config.items.FirstOrDefault(y => y.id == x.id)));
            BindingContext = this;

            this.Title = "Марафон: " + marathon.name;

            Setup();
        }

        /// <summary>
        /// The sender's BindingContext is the tapped ListItem. The flag is set before the first
        /// await, so taps made during the animation or navigation return early.
        /// </summary>
        public async void ItemClickHandler(object sender, EventArgs args)
        {
            if (isClickBusy)
                return;

            var page = (BindableObject)sender;
            var cell = (ListItem)page.BindingContext;

            isClickBusy = true;
            await cell.AnimateClick();

            await NavigateToCarousel(cell);
            isClickBusy = false;
        }

        /// <summary>
        /// For each block, counts errors, readed (questions attempted) and rightReaded, then picks
        /// the status. Normal mode reads per-question counters from Prefs. Marathon mode counts
        /// only questions with at least one recorded answer.
        /// </summary>
        public void UpdateErrors()
        {
            var dataStore = DependencyService.Get<MockDataStore>();

            foreach (var listItem in filteredList)
            {
                int errors = 0, readed = 0, rightReaded = 0;

                if(this.marathon == null)
                {
                    foreach (var qu in listItem.itemsPack)
                    {
                        // This sums stored error counts, so it can exceed the number of questions.
                        errors += Prefs.GetItemErrors(qu);
                        if(Prefs.GetItemTries(qu) > 0)
                        {
                            readed++;
                        }
                        if(Prefs.GetItemDone(qu) > 0)
                        {
                            rightReaded++;
                        }
                    }
                } else
                {
                    foreach(var qu in listItem.itemsPack)
                    {
                        if(qu != null)
                        {
                            var marQu = this.marathon.questions.FirstOrDefault(x => x.id == qu.id);
                            if(marQu != null && marQu.answers.Count > 0)
                            {
                                // A marathon question counts as right only if every chosen answer
                                // is among the right answers and every right answer is chosen.
                                if(marQu.answers.All(y => qu.rightAnswers.Contains(y)) && qu.rightAnswers.All(y => marQu.answers.Contains((byte)y)))
                                {
                                    rightReaded++;
                                } else
                                {
                                    errors++;
                                }

                                // Answered marathon questions only; unanswered ones leave the
                                // block "in progress".
                                readed++;
                            }
                        }
                    }
                }


                // Example for a block of 10: readed 0 gives the empty status in Accent. Readed 4
                // with 2 errors gives 4/10 in Primary; with 0 errors it is DarkGray with blank
                // errors. Readed 10 with rightReaded 9 gives Error; 10 right gives Success.
                if(readed == 0)
                {
                    listItem.text = "Пусто";
                    listItem.errors = "";
                    listItem.color = UIExtensions.GetColor("Accent");
                } else if(readed < listItem.itemsPack.Count)
                {
                    listItem.text = $"В процессе {readed}/{listItem.itemsPack.Count}";
                    // Marathon mode shows the bare number; normal mode adds a label.
                    listItem.errors = errors > 0 ? (this.marathon == null) ? $"Ошибки: {errors}" : $"{errors}" : "";
                    if (errors > 0)
                    {
                        listItem.color = UIExtensions.GetColor("Primary");
                    } else
                    {
                        listItem.errors = "";
                        listItem.color = UIExtensions.GetColor("DarkGray");
                    }
                } else
                {
                    listItem.text = $"Готово {readed}/{listItem.itemsPack.Count}";
                    listItem.errors = errors > 0 ? (this.marathon == null) ? $"Ошибки: {errors}" : $"{errors}" : "";

                    // In normal mode rightReaded counts questions with a done mark, so Success can
                    // appear together with a non-zero error count.
                    if (rightReaded < readed)
                    {
                        listItem.color = UIExtensions.GetColor("Error");
                    } else
                    {
                        listItem.color = UIExtensions.GetColor("Success");
                    }
                }
            }
        }

        /// <summary>
        /// Runs from both constructors. Enumerable.All is true on an empty list, so an empty list
        /// or an all-null one shows the alert and pops the page.
        /// </summary>
        async void Setup()
        {
            if(dataReserv.All(x => x == null))
            {
                await DisplayAlert("Не хватает вопросов", "Пройдите ещё раз", "Ок");
                await Navigation.PopAsync();
            } else
            {
                if(marathon != null)
                {
                    UserDialogs.Instance.ShowLoading("Марафон: Составление вопросов");
                } else
                {
                    UserDialogs.Instance.ShowLoading("Составление вопросов");
                }
                // Hands control back before the grouping loop so the loading dialog can appear.
                await Task.Delay(200);
                await Task.Yield();
                
                try
                {
                    filteredList.Clear();

                    var dataStore = DependencyService.Get<MockDataStore>();

                    // Part number for the next new block: in marathon mode it counts up over all
                    // blocks; in normal mode it is recomputed per category.
                    int whileLimit = 0;

                    for(int i = 0; i < dataReserv.Count; i++)
                    {
                        if (dataReserv[i] != null)
                        {
                            ListItem lastRow = null;
                            // A stored size of -1 means 100 per block.
                            int size = Prefs.questionBlockSize == -1 ? 100 : Prefs.questionBlockSize;

                            if (marathon == null)
                            {
                                // First block with room, the same shortCategory and the same item
                                // type, so one category with two types forms separate blocks.
                                lastRow = filteredList.FirstOrDefault(x => x.filterCategory == dataReserv[i].shortCategory && x.itemsPack.Count < size && x.mask == dataReserv[i].itemType);
                            } else
                            {
                                // Marathon mode ignores category and type and fills blocks
                                // strictly in order.
                                lastRow = filteredList.FirstOrDefault(x => x.itemsPack.Count < size);
                            }

                            if (lastRow == null)
                            {
                                if (marathon != null)
                                {
                                    whileLimit++;
                                }
                                else
                                {
                                    // Example: with A part 1 and A part 2 full, the backward scan
                                    // finds part 2 (iterator 2), so the new block is part 3. A
                                    // category's first block is part 1. The scan ignores mask, so
                                    // numbering continues across types.
                                    whileLimit = 1;

                                    for (int j = filteredList.Count - 1; j >= 0; j--)
                                    {
                                        if (filteredList[j].filterCategory == dataReserv[i].shortCategory)
                                        {
                                            whileLimit = filteredList[j].iterator + 1;
                                            break;
                                        }
                                    }
                                }

                                lastRow = new ListItem(this)
                                {
                                    mask = dataReserv[i].itemType,
                                    color = UIExtensions.GetColor("LightBlue"),
                                    category = ((marathon != null) ? Title : dataReserv[i].category) + " часть " + whileLimit,
                                    filterCategory = dataReserv[i].shortCategory,
                                    titleCategory = dataReserv[i].categoryWithType,
                                    iterator = whileLimit
                                };
                                filteredList.Add(lastRow);
                            }

                            lastRow.itemsPack.Add(dataReserv[i]);
                        }
                    }
                }
                catch (Exception) { }

                // Statuses are computed once grouping is done and before the loading dialog is
                // hidden.
                UpdateErrors();
                await Task.Delay(200);
                await Task.Yield();

                UserDialogs.Instance.HideLoading();

                // The tip is shown once; the stored flag suppresses it on later visits.
                if (!Prefs.questionBlocksTipsShown)
                {
                    await DisplayAlert("Подсказка", "В настройках можно изменить количество вопросов в блоке \nСейчас: " + Prefs.questionBlockSize, "Ок");
                    Prefs.questionBlocksTipsShown = true;
                }
            }
        }

        /// <summary>
        /// Runs on first display and on return from the carousel. It restores the last opened row
        /// and recomputes statuses, so progress made in the carousel shows up.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (itemToResetAnimation != null)
            {
                itemToResetAnimation.AnimateBack();
                cv.ScrollTo(itemToResetAnimation, position: ScrollToPosition.MakeVisible, animate: true);
            }

            UpdateErrors();
        }

        /// <summary>
        /// Stores the row for OnAppearing and awaits the ad hook when one is registered. It then
        /// pushes the carousel with the block's questions. The start index is the selected item's
        /// position in the block, or -1 when none is given.
        /// </summary>
        private async Task NavigateToCarousel(ListItem it, QuestionItem selected = null)
        {
            itemToResetAnimation = it;

            if (ApiManager.InterstitialAdsEvent != null)
            {
                await ApiManager.InterstitialAdsEvent();
            }

            if (this.marathon != null)
            {
                await Navigation.PushAsync(new CarouselPage(it.itemsPack, marathon, selected != null ? it.itemsPack.IndexOf(selected) : -1));
            } else
            {
                await Navigation.PushAsync(new CarouselPage(it.itemsPack, it.titleCategory, selected != null ? it.itemsPack.IndexOf(selected) : -1));
            }
        }

        /// <summary>
        /// Navigates, with the item as the starting question, for every block whose pack contains
        /// it.
        /// </summary>
        public void Select(QuestionItem dataItem)
        {
            for (int i = 0; i < filteredList.Count; i++)
            {
                if (filteredList[i].itemsPack.Contains(dataItem))
                {
                    NavigateToCarousel(filteredList[i], dataItem);
                }
            }
        }

        /// <summary>
        /// Switches to the Settings entry through the menu root page.
        /// </summary>
        void ToMenu_Tapped(System.Object sender, System.EventArgs e)
        {
            MenuPage.rootPage.NavigateFromMenu((int)MenuElementType.Settings);
        }

        void Help_Tapped(System.Object sender, EventArgs e)
        {
            // The help alert's message is the page title.
            DisplayAlert("Подсказка", Title, "Понял(-а));");
        }
    }
}
