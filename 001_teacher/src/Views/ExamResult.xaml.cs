/*
 * Shows the outcome of an exam from its tickets and the answered items. The constructor works out
 * whether the exam was passed, whether every ticket was correct, and the text of the wrong
 * tickets. It then sets itself as BindingContext, so the XAML reads those three notifying
 * properties. On a pass it sets a preference flag and may show a store-review prompt. The items
 * are kept so the errors view can filter out the wrong ones later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using teacher.Resx;
using teacher.module.Models;
using teacher.module.Services;
using teacher.module.Views;
using Plugin.StoreReview;

namespace teacher.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class ExamResult : BaseContentPage
    {

        /// <summary>
        /// Holds the constructor's item list so ShowErrors can filter it again when tapped.
        /// </summary>
        private List<ExamPage.ExamCarouselItem> fullTable;
        private bool m_examPassed;
        private bool m_noErrors;
        private string m_errorsText;

        /// <summary>
        /// Each setter raises OnPropertyChanged, so the bound view updates whenever the value is
        /// assigned.
        /// </summary>
        public bool examPassed {
            get {
                return m_examPassed;
            }
            set {
                m_examPassed = value;
                OnPropertyChanged("examPassed");
            }
        }

        public bool noErrors {
            get {
                return m_noErrors;
            }
            set {
                m_noErrors = value;
                OnPropertyChanged("noErrors");
            }
        }

        public string errorsText {
            get {
                return m_errorsText;
            }
            set {
                m_errorsText = value;
                OnPropertyChanged("errorsText");
            }
        }



        public ExamResult(List<ExamPage.Ticket> m_tickets, List<ExamPage.ExamCarouselItem> allItems, QuestionTypeMask mask)
        {
            InitializeComponent();
            
            fullTable = allItems;

            // An item counts as wrong if one of its right answers is not marked, or if the number
            // of marked answers differs from the number of right answers.
            var incorrectItems = allItems.FindAll(x => !x.sortedRightAnswers.All(p => x.answers[p].marked)
            || !(x.sortedRightAnswers.Count == x.answers.Count(p => p.marked))); 

            // Both flags start true, and the ticket loop can only clear them.
            examPassed = true;
             noErrors = true;
            // This local hides the field; its text is assigned through the property so the change
            // notification fires.
            var m_errorsText = "";

            m_tickets.ForEach(delegate (ExamPage.Ticket t) {
                // For tickets A (wrong), B (right) and C (wrong) this builds "A\nC\n", which
                // TrimEnd turns into "A\nC".
                m_errorsText += (!t.correct ? $"{t.ticketText}\n" : "");
                noErrors &= t.correct;
                // A status of 0 fails the exam whatever the correct flag says.
                if (t.status == 0) {
                    examPassed = false;
                }
            });
            errorsText = m_errorsText.TrimEnd();

            BindingContext = this;

            InitView();

            if (examPassed) {
                Prefs.atLeastOneSuccessExamPassed = true;
                if (Prefs.IsRateUsEnabled()) {
                    TryRateApp();
                }
            }
            
        }


        async private void TryRateApp()
        {
            // Waits one second before showing the review prompt.
            await Task.Delay(1000);
            StoreReviewService.PromptUser();
        }
        
        /// <summary>
        /// Picks one of three localized formats by count: 1 and 21 give Third; 3 and 22 give
        /// Second; 5, 10, 12 and 20 give First.
        /// </summary>
        private string GetCountAndTermMessage(int count)
        {
            if (count % 10 != 0 && count % 10 < 5 && (count < 10 || count > 20))
            {
                if (count % 10 == 1)
                {
                    return string.Format(LocalizationResourceManager.instance["CountTermMessageThird"], count);
                }
                return string.Format(LocalizationResourceManager.instance["CountTermMessageSecond"], count);
            }
            return string.Format(LocalizationResourceManager.instance["CountTermMessageFirst"], count);
        }

        

        /// <summary>
        /// Assumes the current main page is a MainPage and opens its side menu.
        /// </summary>
        void OnCloseButtonClicked(object sender, System.EventArgs e) {
            (Application.Current.MainPage as MainPage).IsPresented = true;
            
        }

        void OnCancelTapped(object c, System.EventArgs e) {
            Navigation.PopAsync();
        }

        async void ShowErrors(object c, System.EventArgs e) {
            // Uses the same wrong-item rule as the constructor.
            var newTable = fullTable.FindAll( x =>
                !x.sortedRightAnswers.All(p => x.answers[p].marked)
            || !(x.sortedRightAnswers.Count == x.answers.Count(p => p.marked))
            );
            await Navigation.PushAsync(new ExamErrorsPage(newTable));
        }

        private void InitView()
        {
            Title = "Результат экзамена";
        }

    }

}
