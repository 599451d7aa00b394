/*
 * Builds exam tickets from the question types the user ticks on the selector page. Each checked
 * item's mask selects matching questions from the shared configuration, and a configured number of
 * them is drawn at random. The drawn questions are grouped by their own type into one ticket per
 * type, numbered in the dictionary's enumeration order. Select-all checks every item, runs the
 * same done handler, then removes this page from the navigation stack.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using teacher.module.Models;
using teacher.module.Services;
using teacher.module.Views;
using teacher.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.Views
{
    public partial class ExamSelectorPage : BaseContentPage
    {
        /// <summary>
        /// Bindable row for one question-type checkbox: each property setter raises PropertyChanged
        /// with the property's name so bound views refresh, while mask is a plain field whose
        /// changes raise nothing.
        /// </summary>
        public class CheckboxItem : INotifyPropertyChanged
        {
            string _title = "";
            public string title
            {
                set
                {
                    _title = value;
                    OnPropertyChanged("title");
                }
                get
                {
                    return _title;
                }
            }

            bool _isChecked;
            public bool isChecked
            {
                set
                {
                    _isChecked = value;
                    OnPropertyChanged("isChecked");
                }
                get
                {
                    return _isChecked;
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;
            protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }

            public QuestionTypeMask mask;

            public CheckboxItem()
            {
                title = string.Empty;
                isChecked = false;
            }
            public CheckboxItem(string title, bool isChecked, QuestionTypeMask mask)
            {
                this.title = title;
                this.mask = mask;
                this.isChecked = isChecked;
            }
        }

        private async void OnDoneClicked(object sender, EventArgs e)
        {
            MockDataStore.ConfigurationItem config = DependencyService.Get<MockDataStore>().config;

            Dictionary<QuestionTypeMask, List<QuestionItem>> map = new Dictionary<QuestionTypeMask, List<QuestionItem>>();

            foreach (CheckboxItem item in items)
            {
                if (item.isChecked)
                {
                    // HasFlag matches a question when all bits of its type are set in the item's
                    // mask, so an item whose mask combines flags gathers several types.
                    List<QuestionItem> all = config.items.FindAll(x => (item.mask).HasFlag(x.itemType));
                    // The draw size comes from the config entry whose mask equals the item's whole
                    // mask, not each question's type.
                    int count = config.cfg.itemTypes.Find(x => x.mask == (int)(item.mask)).questionCount;

                    List<QuestionItem> local = all.GetRandomElements(count, new List<QuestionItem>());

                    for (int i = 0; i < local.Count; i++)
                    {
                        QuestionItem n = local[i];
                        // Grouping is by each question's own type, so one combined mask can yield
                        // several tickets.
                        if (!map.ContainsKey(n.itemType))
                        {
                            map[n.itemType] = new List<QuestionItem>();
                        }

                        map[n.itemType].Add(n);
                    }
                }
            }

            // An empty map means nothing was checked or the checked items drew no questions; the
            // user is warned and stays on this page.
            if (map.Keys.Count == 0)
            {
                await DisplayAlert(AppResources.w12_warning, AppResources.w12_please_select_a_exam_type, AppResources.w12_i_see);
                return;
            }


            List<ExamPage.Ticket> tickets = new List<ExamPage.Ticket>();
            int index = 1;
            foreach (KeyValuePair<QuestionTypeMask, List<QuestionItem>> v in map)
            {
                // Error limit and time limit come from the config entry whose mask equals the
                // question type.
                TypeItem m = config.cfg.itemTypes.Find(y => y.mask == (int)(v.Key));
                ExamPage.Ticket t = new ExamPage.Ticket
                {
                    title = MakeTicketName(index),
                    maxErrors = m.maxErrors,
                    minutes = m.minutes
                };
                index++;
                t.questions.AddRange(v.Value);
                tickets.Add(t);
            }

            // A lone ticket gets the generic exam title instead of a numbered name.
            if (tickets.Count == 1)
            {
                tickets[0].title = AppResources.w4_exam;
            }

            // The optional interstitial ad hook is awaited before the exam page is pushed.
            if (ApiManager.InterstitialAdsEvent != null)
            {
                await ApiManager.InterstitialAdsEvent();
            }
            await Navigation.PushAsync(new ExamPage(tickets, true));

            tickets = null;
        }

        private async void OnSelectAllClicked(object sender, EventArgs e)
        {
            await Task.Yield();

            items.ForEach(x =>
            {
                x.isChecked = true;
            });

            // OnDoneClicked is async void, so this call is not awaited; the following Yield gives
            // it one turn before this page is removed.
            OnDoneClicked(this, null);

            await Task.Yield();

            Navigation.RemovePage(this);
        }

        /// <summary>
        /// The title is a fixed prefix followed by the 1-based index, so index 2 gives the prefix
        /// plus "2".
        /// </summary>
        private string MakeTicketName(int index)
        {
            return "Билет " + index;
        }
    }
}
