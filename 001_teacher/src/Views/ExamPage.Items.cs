/*
 * Runs a timed exam split into tickets, each a set of question cards shown in a carousel. Ticket
 * holds a ticket's questions, its error limit and extra-question rules, and counts errors as cards
 * are graded. ExamCarouselItem and ExamCarouselItemAnswer are bindable models for a card and its
 * options. vr_PropertyChanged grades a card into the current ticket, tickets[iter].
 * btnNext_OnClick then ends the exam, adds extra questions, moves to the next ticket or sends
 * results, and btnSend_Clicked stops the timer and opens ExamResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Acr.UserDialogs;

using teacher.module.Models;
using teacher.module.Services;
using teacher.module.Views;
using teacher.Services;
using teacher.ViewModels;

using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.Views
{
    public partial class ExamPage: BaseContentPage
    {
        public class Ticket
        {
            /// <summary>
            /// Ticket heading; ticketText prefixes the error count with it.
            /// </summary>
            public string title;
            public List<QuestionItem> questions;
            /// <summary>
            /// Highest factErrors that still lets status pass; btnNext_OnClick ends the exam once
            /// it is exceeded.
            /// </summary>
            public int maxErrors;
            public int minutes;

            /// <summary>
            /// Pool for the extra round; btnNext_OnClick asks for at most its Count questions.
            /// </summary>
            public List<QuestionItem> extraQuestions;
            /// <summary>
            /// Extra questions owed per main-question error, e.g. 2 errors at 3 each owe 6.
            /// </summary>
            public int extraQuestionsPerOpen;
            public int extraMinutesPerOpen;

            /// <summary>
            /// Every failed card adds one here, extra cards included, so factExtraErrors is part of
            /// this count.
            /// </summary>
            public int factErrors;
            public int factExtraErrors;

            // The outcome read by ExamResult.
            public bool correct => factErrors == 0 && factExtraErrors == 0;
            /// <summary>
            /// Passes on errors up to the limit with no extra-question error: maxErrors 2 and
            /// factErrors 2 give 1, factErrors 3 gives 0. This is looser than correct, which needs
            /// zero errors.
            /// </summary>
            public int status => factErrors <= maxErrors && factExtraErrors == 0 ? 1 : 0;
            public string ticketText => title + ": ошибок " + factErrors;

            /// <summary>
            /// Both lists start empty so Count and Math.Min in btnNext_OnClick never meet null.
            /// </summary>
            public Ticket()
            {
                questions = new List<QuestionItem>();
                extraQuestions = new List<QuestionItem>();
            }
        }

        /// <summary>
        /// One answer option on a card; text and color raise change events through SetProperty,
        /// while marked and isRight are plain fields that raise none.
        /// </summary>
        public class ExamCarouselItemAnswer: BaseViewModel
        {
            public ExamCarouselItem owner;

            public bool marked;
            public bool isRight;

            string _text;
            public string text
            {
                get
                {
                    return _text;
                }
                set
                {
                    SetProperty(ref _text, value, nameof(text));
                }
            }
            
            Color _color;
            public Color color
            {
                get
                {
                    return _color;
                }
                set
                {
                    SetProperty(ref _color, value, nameof(color));
                }
            }

            public ExamCarouselItemAnswer(ExamCarouselItem ow, BaseContentPage content)
                : base(content)
            {
                owner = ow;
            }
        }

        /// <summary>
        /// Bindable model for one question card; isFixed marks a graded card, and btnNext_OnClick
        /// drops cards without it when a ticket fails.
        /// </summary>
        public class ExamCarouselItem: BaseViewModel
        {
            bool _isFixed;
            public bool isFixed
            {
                get
                {
                    return _isFixed;
                }
                set
                {
                    SetProperty(ref _isFixed, value, nameof(isFixed));
                }
            }
            bool _isFavorite;
            public bool isFavorite
            {
                get
                {
                    return _isFavorite;
                }
                set
                {
                    SetProperty(ref _isFavorite, value, nameof(isFavorite));
                }
            }
            bool _hasComment;
            public bool hasComment
            {
                get
                {
                    return _hasComment;
                }
                set
                {
                    SetProperty(ref _hasComment, value, nameof(hasComment));
                }
            }
            bool _isSpecial;
            public bool isSpecial
            {
                get
                {
                    return _isSpecial;
                }
                set
                {
                    SetProperty(ref _isSpecial, value, nameof(isSpecial));
                }
            }
            bool _hasImage;
            public bool hasImage
            {
                get
                {
                    return _hasImage;
                }
                set
                {
                    SetProperty(ref _hasImage, value, nameof(hasImage));
                }
            }
            
            /// <summary>
            /// True for cards added in the extra round; a failure on such a card also counts into
            /// factExtraErrors.
            /// </summary>
            public bool isExtra;
            public Ticket ticket;

            QuestionItem _dataItem;
            public QuestionItem dataItem
            {
                get
                {
                    return _dataItem;
                }
                set
                {
                    SetProperty(ref _dataItem, value, nameof(dataItem));
                }
            }
            int _errors;
            public int errors
            {
                get
                {
                    return _errors;
                }
                set
                {
                    SetProperty(ref _errors, value, nameof(errors));
                }
            }
            int _number;
            public int number
            {
                get
                {
                    return _number;
                }
                set
                {
                    SetProperty(ref _number, value, nameof(number));
                }
            }
            Color _color;
            public Color color
            {
                get
                {
                    return _color;
                }
                set
                {
                    SetProperty(ref _color, value, nameof(color));
                }
            }
            float _scale;
            public float scale
            {
                get
                {
                    return _scale;
                }
                set
                {
                    SetProperty(ref _scale, value, nameof(scale));
                }
            }
            bool _hasMultipleAnswers;
            public bool hasMultipleAnswers
            {
                get
                {
                    return _hasMultipleAnswers;
                }
                // Unlike the other setters, this one raises the change event even when the value
                // is unchanged.
                set
                {
                    _hasMultipleAnswers = value;
                    OnPropertyChanged(nameof(hasMultipleAnswers));
                }
            }

            public bool showErrors
            {
                get
                {
                    return errors > 0;
                }
            }

            List<ExamCarouselItemAnswer> _answers;
            public List<ExamCarouselItemAnswer> answers
            {
                get
                {
                    return _answers;
                }
                set
                {
                    SetProperty(ref _answers, value, nameof(answers));
                }
            }

            /// <summary>
            /// Indexes into answers that must all be marked; each must be a valid answers index or
            /// grading throws.
            /// </summary>
            public List<int> sortedRightAnswers;

            /// <summary>
            /// True when number equals questions.Count - 1, e.g. number 19 of a 20-question ticket;
            /// false without a ticket.
            /// </summary>
            public bool isBeforeLast => ticket != null && number == ticket.questions.Count - 1;

            /// <summary>
            /// Scale starts at 1 and answers as an empty list, so grading can query answers before
            /// options are added.
            /// </summary>
            public ExamCarouselItem(BaseContentPage content)
                : base(content)
            {
                _scale = 1;

                _answers = new List<ExamCarouselItemAnswer>();
            }
        }
        /// <summary>
        /// Each call takes one second off timeSpan; at one second or less it disables the timer,
        /// shows an alert and pops the page, returning before any further decrement.
        /// </summary>
        async void ExamPage_Appearing()
        {
            if (timeSpan.TotalSeconds <= 1)
            {
                timer.Enabled = false;
                await UserDialogs.Instance.AlertAsync("Время на экзамен истекло", null, null);
                await Navigation.PopAsync();
                return;
            }

            timeSpan -= new TimeSpan(0, 0, 1);
            // Format is chosen from the starting duration, not the remaining time, so an exam of
            // an hour or more keeps showing hours after dropping below one.
            if (startTimeSpan.TotalHours >= 1)
            {
                time.Text = timeSpan.ToString(@"h\ч\ m\ \м\ ss\c");
            }
            else
            {
                time.Text = timeSpan.ToString(@"m\ \м\ ss\c");
            }
            // Fraction of time used: a 600 s start with 150 s left gives 1 - 0.25 = 0.75.
            progress.Progress = 1 - timeSpan.TotalSeconds / startTimeSpan.TotalSeconds;

        }
        async void btnSend_Clicked(object sender, EventArgs e)
        {
            // Stopped first so no countdown tick runs while results are built and pages change.
            timer.Stop();

            QuestionTypeMask types = QuestionTypeMask.None;
            // ORs every card's itemType into one mask of the question types present.
            list.ForEach((x) => { types |= x.dataItem.itemType; });

            await Navigation.PushAsync(new ExamResult(tickets, list.ToList(), types));
            // Removing the exam page after the push keeps Back from returning to a finished exam.
            Navigation.RemovePage(this);
        }
        async void btnNext_OnClick(object sender, EventArgs e)
        {
            // A card must be graded before moving on, so a ticket is answered only once.
            if (!finished)
            {
                DisplayAlert("Выберите ответ", "По билету можно только один раз", "Понятно");
                return;
            }

            Ticket ticket = tickets[iter];
            // Exactly the opposite of status, so a ticket that status would score 0 ends the exam
            // here.
            if (ticket.factErrors > ticket.maxErrors || ticket.factExtraErrors > 0)
            {
                // Ungraded cards are dropped and later tickets cut off, so ExamResult gets only
                // what was answered.
                list.RemoveAll((x) => { return !x.isFixed; });

                int id = tickets.IndexOf(ticket);
                if (id + 1 < tickets.Count)
                {
                    tickets.RemoveRange(id + 1, tickets.Count - id - 1);
                }
                btnSend_Clicked(this, EventArgs.Empty);
            }
            else
            {
                // Owed extras are capped by the pool: 2 errors at 5 each with 8 available gives
                // Math.Min(8, 10) = 8.
                int extraCount = Math.Min(ticket.extraQuestions.Count, ticket.extraQuestionsPerOpen * ticket.factErrors);
                if (extraCount > 0)
                {
                    string text = string.Format("У вас ошибок: {0}, значит вы должны ответить на {1} дополнительных вопросов", GetCountWithEnding(ticket.factErrors), extraCount);

                    // Captured before GetExtraQuestions runs so GoToNextItem continues from the
                    // card that was last before the extras.
                    ExamCarouselItem last = list.Last();
                    GetExtraQuestions(extraCount);

                    await DisplayAlert("Дополнительные вопросы", text, "Понятно");

                    scrollView.IsVisible = true;
                    // Yields once after showing scrollView so the carousel can update before
                    // scrolling.
                    await Task.Yield();
                    GoToNextItem(last);
                    carousel.ScrollTo(carousel.Position);
                }
                else if (iter + 1 < tickets.Count)
                {
                    iter++;
                    InitTicket(tickets[iter]);
                }
                else
                {
                    btnSend_Clicked(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Grades the card bound to the sender, whose BindingContext must be an ExamCarouselItem or
        /// the cast throws. With nothing marked it only shows a hint matching the card's answer
        /// style and returns without grading.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Ожидание>")]
        async void vr_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            ExamCarouselItem ti = (ExamCarouselItem)((BindableObject)sender).BindingContext;
            if (!ti.answers.Exists(x => { return x.marked; }))
            {
                if (ti.hasMultipleAnswers)
                {
                    DisplayAlert("Выберите ответ", "Отметьте чекбоксы (квадратики) соответствующих вариантов", "Понятно");
                }
                else
                {
                    DisplayAlert("Выберите ответ", "Отметьте варианты (кружочки) соответствующих вариантов", "Понятно");
                }
                return;
            }

            // Right only if every index in sortedRightAnswers is marked and nothing else is: right
            // {0,2} with 0 and 2 marked passes, but 0, 1 and 2 marked gives 3 marks against 2 and
            // fails.
            bool success = ti.sortedRightAnswers.All((r) => { return ti.answers[r].marked; }) && ti.sortedRightAnswers.Count == ti.answers.Count((p) => { return p.marked; });
            if (!success)
            {
                tickets[iter].factErrors++;
                if (ti.isExtra)
                {
                    tickets[iter].factExtraErrors++;
                }
            }

            // Per-question done, error and try counters are kept in Prefs only when useExamErrors
            // is on, and every graded card adds a try.
            if (Prefs.useExamErrors)
            {
                if (success)
                {
                    Prefs.SetItemDone(ti.dataItem, Prefs.GetItemDone(ti.dataItem) + 1);
                }
                else
                {
                    Prefs.SetItemErrors(ti.dataItem, Prefs.GetItemErrors(ti.dataItem) + 1);
                }
                Prefs.SetItemTries(ti.dataItem, Prefs.GetItemTries(ti.dataItem) + 1);
            }

            // Marks the card graded, then waits 300 ms before Validate runs.
            ti.isFixed = true;
            await Task.Delay(300);
            Validate();
        }
    }
}
