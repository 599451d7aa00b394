/*
 * Builds a checkbox list from the configured item types, restores each box's saved state, and
 * builds a ten-question exam from the questions whose type bits match the checked categories. The
 * constructor fills `items`, binds the page to itself, and starts an exam at once when the
 * configuration hides the selector. `StartExam` and `ClickStart` use the same steps: OR the
 * checked masks together, filter the questions, split the pool into ten index ranges and draw one
 * random index from each, then push an `ExamPage` with a single ticket. `ClickItem` toggles a box
 * and stores its new state.
 */
using System;
using System.Collections.Generic;
using teacher.Services;
using teacher.module.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using teacher.module.Views;
using Xamarin.CommunityToolkit.Extensions;
using teacher.module.Services;
using Acr.UserDialogs;

namespace teacher.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WeaponExamSelectorPage : BaseContentPage
    {
        public List<CheckboxItem> items { get; set; }

        public WeaponExamSelectorPage():base()
        {                      
            items = new List<CheckboxItem>();

            InitializeComponent();

            items.Clear();
            foreach (var it in DependencyService.Get<MockDataStore>().config.cfg.itemTypes)
            {
                // The stored selection is looked up with `checkedByDefault` passed as the fallback
                // value.
                bool sel = Prefs.GetCategorySelected((QuestionTypeMask)it.mask, it.checkedByDefault);

                items.Add(new CheckboxItem(it.name, it.checkedByDefault, (QuestionTypeMask)it.mask) { isChecked = sel }) ;

            }
            // The property-changed event for `items` is raised by hand because the list is filled
            // after creation and `items` raises no change notification itself.
            this.OnPropertyChanged("items");


            // Binding the page to itself lets the XAML bind to `items`.
            BindingContext = this;

            // `StartExam` is `async void`, so the constructor returns before the exam page is
            // pushed.
            if (!DependencyService.Get<MockDataStore>().config.cfg.showExamSelector)
            {
                StartExam();
            }

        }

        private void OnFinish(object c, EventArgs e)
        {
            MenuPage.rootPage.NavigateFromMenu((int)MenuElementType.Regulations);
        }

        protected void HandleSettingsToolbar(object sender, EventArgs e)
        {
            MenuPage.rootPage.NavigateFromMenu((int)MenuElementType.Settings);
        }

        private async void StartExam()
        {
            // The exam filter is the bitwise OR of every checked category's mask; with nothing
            // checked it stays `None` and matches no question.
            QuestionTypeMask tmask = QuestionTypeMask.None;
            teacher.Services.MockDataStore.ConfigurationItem ci = DependencyService.Get<MockDataStore>().config;


            foreach (var it in items)
            {
                if (it.isChecked)
                {
                    tmask |= it.mask;
                }
            }

            // A question is included if its `type_mask` shares at least one bit with the combined
            // mask.
            List<QuestionItem> pool = ci.items.FindAll( x => (x.type_mask & (int)tmask) != 0 );

            if (pool.Count==0)
            {
                Acr.UserDialogs.UserDialogs.Instance.Alert("В выбранных категориях нет вопросов!");
                return;
            }

            List<int> rnd_elms = new List<int>();
            // Each of the ten ranges is about Count/10 indices wide. For example, with 25
            // questions range 0 is [0,2), because 2.5 rounds to even, and the last range is
            // [22,25). With fewer than ten questions, some ranges are empty and `Next(lb, lb)`
            // returns `lb`, so the same question can appear more than once.
            int chunk_count = 10;

            for (int i=0;i< chunk_count;i++)
            {
                if (i< chunk_count-1)
                {
                    int lb = (int)Math.Round(((float)pool.Count / chunk_count * i));
                    int ub = (int)Math.Round(((float)pool.Count / chunk_count * (i + 1)));

                    if (ub> pool.Count)                    
                    {
                        ub = pool.Count;
                    }
                    rnd_elms.Add(new Random().Next(lb, ub));
                }
                else
                {
                    // The last range runs up to `pool.Count`, so the final question can always be
                    // drawn.
                    rnd_elms.Add(new Random().Next((int)Math.Round(((float)pool.Count / chunk_count * i)), pool.Count));
                }
            }

            List<QuestionItem> t_items = new List<QuestionItem>();
            for (int i = 0; i < rnd_elms.Count; i++)
            {
                // `Math.Min` keeps every index within the last element of the pool.
                QuestionItem tic = pool[Math.Min(rnd_elms[i], pool.Count - 1)];
                t_items.Add(tic);
            }

            if (t_items.Count == 0)
            {
                await DisplayAlert("Ошибка", "Посерьезней отнесись к выбору категорий, ничего не выбрал?", "Ок");
                return;
            }

            // The ticket allows one error and a thirty-minute limit.
            ExamPage.Ticket t = new ExamPage.Ticket() { maxErrors = 1, minutes = 30, title= "Билет" };
            t.questions = t_items;
            await Navigation.PushAsync(new ExamPage(new List<ExamPage.Ticket>() { t }, true));
        }

        /// <summary>
        /// Runs the same selection as `StartExam`, but synchronously: the alert and the navigation
        /// are started without being awaited.
        /// </summary>
        private void ClickStart(object c, EventArgs e)
        {
            teacher.Services.MockDataStore.ConfigurationItem ci = DependencyService.Get<MockDataStore>().config;
            QuestionTypeMask tmask = QuestionTypeMask.None;

            foreach (var it in items)
            {
                if (it.isChecked)
                    tmask |= it.mask;
            }

            List<QuestionItem> pool = ci.items.FindAll(x => (x.type_mask & (int)tmask) != 0);

            if (pool.Count == 0)
            {
                Acr.UserDialogs.UserDialogs.Instance.Alert("В выбранных категориях нет вопросов!");
                return;
            }

            List<int> picks = new List<int>();
            int chunk_count = 10;

            for (int i = 0; i < chunk_count; i++)
            {
                int lb = (int)Math.Round(((float)pool.Count / chunk_count * i));
                if (i < chunk_count - 1)
                {
                    int ub = (int)Math.Round(((float)pool.Count / chunk_count * (i + 1)));
                    if (ub > pool.Count)
                        ub = pool.Count;
                    picks.Add(new Random().Next(lb, ub));
                }
                else
                {
                    picks.Add(new Random().Next(lb, pool.Count));
                }
            }

            List<QuestionItem> selected = new List<QuestionItem>();
            foreach (int idx in picks)
            {
                selected.Add(pool[Math.Min(idx, pool.Count - 1)]);
            }

            if (selected.Count == 0)
            {
                DisplayAlert("Ошибка", "Посерьезней отнесись к выбору категорий, ничего не выбрал?", "Ок");
                return;
            }

            ExamPage.Ticket ticket = new ExamPage.Ticket() { maxErrors = 1, minutes = 30, title = "Билет" };
            ticket.questions = selected;
            Navigation.PushAsync(new ExamPage(new List<ExamPage.Ticket>() { ticket }, true));
        }

        private void ClickItem(object c, EventArgs e)
        {
            // The sender's binding context is the `CheckboxItem` that was tapped.
            CheckboxItem it = (CheckboxItem)((BindableObject)c).BindingContext;

            it.isChecked = !it.isChecked;
            // The new state is saved so the constructor restores it the next time the page is
            // created.
            teacher.module.Services.Prefs.SetCategorySelected(it.mask, it.isChecked);
        }
    }
}
