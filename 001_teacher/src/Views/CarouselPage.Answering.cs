/*
 * Runs the answering flow of a question carousel. When the shown item changes, it saves the last
 * question and marathon in Prefs, stops free users past the allowed items and enlarges the current
 * card. Tapping an answer marks it, rebuilds the marathon's answer indexes, colours the answer by
 * correctness and raises the item's done, error and tries counters. A wrong answer may open the
 * item's comment, a correct tap that completes the question moves on after a short pause, and
 * other cases reveal the Next button with an animation. Both tap handlers find the card's
 * ScrollView by walking six Parent levels up from the tapped element, so they depend on the card's
 * layout depth.
 */
using System;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using teacher.module.Views;
using teacher.module.Controls;
using teacher.module.Models;
using teacher.module.Services;

using teacher.module.Extensions;
using FFImageLoading.Forms;
using Xamarin.CommunityToolkit.Extensions;

using Xamarin.Essentials;
using System.Threading.Tasks;
using Xamarin.Forms.PinchZoomImage;

namespace teacher.Views
{
    public partial class CarouselPage : BaseContentPage
    {
        /// <summary>
        /// While this flag is set and no marathon is loaded, changing items does not overwrite the
        /// saved last question.
        /// </summary>
        bool startCategory;

        async void CarouselView_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            if (e.CurrentItem != null)
            {
                if (!startCategory || _marathon != null)
                {
                    Prefs.lastQuestionId = ((CarouselItem)e.CurrentItem).dataItem.id;
                    // The value -1 marks a saved position that is not from a marathon; otherwise
                    // the marathon's dateCreated is stored with the question id.
                    Prefs.lastMarathonId = _marathon != null ? _marathon.dateCreated : -1;
                }
                // Free users may see only items at index 0–4; index 5 or later triggers the offer.
                // Returning after the offer skips saving scale and lastItem, so the carousel
                // stays on the last allowed question.
                if (!Prefs.IsFullVersion() && ProjectSettings.paidFeatures.Contains(PaidFeature.Questions) && list.IndexOf(e.CurrentItem as CarouselItem) >= 5)
                {
                    // DisplayAlert returns true for the accept button, which opens UserPage
                    // modally; declining leaves the carousel page.
                    if (await DisplayAlert("Внимание!", "Для продолжения\nнеобходимо приобрести полную\nверсию", "Подробнее", "Нет"))
                    {
                        try
                        {
                            // Exceptions from the modal push are swallowed so the scroll back
                            // below still runs.
                            await Navigation.PushModalAsync(new NavigationPage(new UserPage()));
                        }
                        catch { }
                    }
                    else
                        await Navigation.PopAsync();
                    // Goes back to the last accepted item, or to index 0 if none was accepted yet.
                    ScrollTo(lastItem != null ? list.IndexOf(lastItem) : 0, false, false);
                    return;
                }

                showNextButton = false;
                lastItem = e.CurrentItem as CarouselItem;
                Title = lastItem.dataItem.categoryWithType;

                // Only the current item keeps a scale of at least 1.2. For example, a current item
                // at 1.0 grows to 1.2, and the previous card at 1.2 shrinks back to 1.
                foreach (var item in list)
                {
                    if (item != e.CurrentItem && item.scale > 1f)
                        item.scale = 1f;
                    else if (item == e.CurrentItem && item.scale < 1.2f)
                        item.scale = 1.2f;
                }

                ScrollTo(list.IndexOf(lastItem), false, true);
            }
        }
        async void AnswerFrame_Tapped(object sender, EventArgs e)
        {
            // Taps whose binding context is not a CarouselItemAnswer are ignored.
            var answer = (((VisualElement)sender).BindingContext as CarouselItemAnswer);
            if (answer != null)
            {
                // A question with one right answer acts as single choice: every answer of the
                // current carousel item is reset before the tapped one is marked. Multi-answer
                // questions keep earlier marks.
                if (answer.owner.sortedRightAnswers.Count == 1)
                    foreach (var item in (carouselView.CurrentItem as CarouselItem).answers)
                    {
                        item.color = "#616161".GetColor();
                        item.marked = false;
                        item.helpSelected = false;
                    }
                answer.marked = true;
                if (answer.owner.marathonQuestion != null)
                {
                    answer.owner.marathonQuestion.answers.Clear();
                    // Marathon answers are stored as the question's own zero-based answer indexes,
                    // whatever the shown order. The list is rebuilt from every marked answer, not
                    // appended.
                    answer.owner.answers.ForEach(x => { if (x.marked) answer.owner.marathonQuestion.answers.Add((byte)x.owner.dataItem.answers.IndexOf(x.text)); });
                }

                // sortedRightAnswers holds positions in the shown answers list. For example, with
                // right answers {0, 2}, tapping the third shown answer gives index 2 and counts as
                // success.
                var success = answer.owner.sortedRightAnswers.Contains(answer.owner.answers.IndexOf(answer));
                if (success)
                {
                    answer.color = "#7cd664".GetColor();
                    answer.helpSelected = false;
                    Prefs.SetItemDone(answer.owner.dataItem, Prefs.GetItemDone(answer.owner.dataItem) + 1);
                }
                else
                {
                    answer.color = "#f91880".GetColor();
                    Prefs.SetItemErrors(answer.owner.dataItem, Prefs.GetItemErrors(answer.owner.dataItem) + 1);
                    // With auto-select on, a single-answer question animates its right answer
                    // after a wrong tap.
                    if (Prefs.autoSelectRightAnswer && answer.owner.sortedRightAnswers.Count == 1)
                        answer.owner.answers[answer.owner.sortedRightAnswers[0]].Animate();
                }
                answer.owner.errors = Prefs.GetItemErrors(answer.owner.dataItem);
                // Every tap counts as a try, right or wrong, including repeated taps on the same
                // answer.
                Prefs.SetItemTries(answer.owner.dataItem, Prefs.GetItemTries(answer.owner.dataItem) + 1);

                ScrollView scroll = null;
                // The first wrong answer on an item with a comment opens that comment and keeps
                // the ScrollView so it can be scrolled to below.
                if (answer.owner.hasComment && !answer.owner.commentOpened && !success)
                {
                    answer.owner.commentOpened = true;
                    scroll = ((sender as Element).Parent.Parent.Parent.Parent.Parent.Parent as ScrollView);
                    CommentAnle();
                }
                else if (answer.owner.commentOpened && !success)
                {

                }
                else if ((answer.owner.sortedRightAnswers.Count == 1 || answer.owner.sortedRightAnswers.All(x => answer.owner.answers[x].marked)) && success)
                {
                    // Reached only by a correct tap that completes the question, either its single
                    // right answer or the last unmarked right one. The 300 ms pause leaves the
                    // green colour visible before moving on.
                    await Task.Delay(300);
                    if (list.IndexOf(answer.owner) + 1 < list.Count)
                    {
                        showNextButton = false;
                        // When ScrollToNext returns false, the Next button is shown instead so the
                        // user can still leave.
                        if (!ScrollToNext(answer.owner, false))
                        {
                            showNextButton = true;
                        }
                        CommentAnle();
                        // Returning here skips the comment scrolling at the end.
                        return;
                    }
                    else
                    {
                        CommentAnle();
                        // On the last item the Next button appears only once: it starts at scale
                        // 0.7 and opacity 0, then grows and fades in over 150 ms after a 300 ms
                        // wait.
                        if (!showNextButton)
                        {
                            showNextButton = true;
                            btnNext.Scale = 0.7f; btnNext.Opacity = 0;
                            await Task.Delay(300);
                            btnNext.ScaleTo(1, 150); btnNext.FadeTo(1, 150);
                        }
                    }
                    showNextButton = true;
                }
                else
                {
                    // Reached by a wrong answer on an item without a comment, or by a right tap on
                    // a multi-answer question that still has unmarked right answers.
                    CommentAnle();
                    if (!showNextButton)
                    {
                        showNextButton = true;
                        btnNext.Scale = 0.7f; btnNext.Opacity = 0;
                        await Task.Delay(300);
                        btnNext.ScaleTo(1, 150); btnNext.FadeTo(1, 150);
                    }
                    showNextButton = true;
                }

                // A wrong answer whose comment is now open, including one opened just above, also
                // reveals the Next button.
                if (!success && answer.owner.hasComment && answer.owner.commentOpened && answer.owner.answers.Exists(x => x.marked))
                {
                    if (!showNextButton)
                    {
                        showNextButton = true;
                        btnNext.Scale = 0.7f; btnNext.Opacity = 0;
                        await Task.Delay(300);
                        btnNext.ScaleTo(1, 150); btnNext.FadeTo(1, 150);
                    }
                    showNextButton = true;

                    await Task.Yield();
                }

                // Перемотка к комментарию
                if (scroll != null && scroll.Content.Height > scroll.Height)
                {
                    // If the comment frame is taller than the viewport minus the Prev button, the
                    // view scrolls to the comment label so its start is seen; otherwise it scrolls
                    // to the bottom. For example, with a 600 viewport and a 50 button, a 700-high
                    // frame scrolls to hidden_comment.Y, while a 300-high frame scrolls to
                    // Content.Height − 600.
                    var label_hidden_comment = (scroll.FindByName("comment_hidden") as Label).Parent.Parent as Frame;
                    var hidden_comment = (scroll.FindByName("hidden_comment") as Label);
                    if (Prefs.autoScrollToComment && scroll.Content.Height > scroll.Height)
                    {
                        if (label_hidden_comment.Height > scroll.Height - btnPrev.Height)
                            await scroll.ScrollToAsync(0, hidden_comment.Y, true);
                        else
                            await scroll.ScrollToAsync(0, scroll.Content.Height - scroll.Height, true);
                    }
                }
            }
        }
        async void HintButton_Tapped(object sender, EventArgs e)
        {
            var item = (CarouselItem)((BindableObject)sender).BindingContext;
            item.HandleHintToggle();
            // Three yields let the toggled comment be laid out before the heights below are read.
            await Task.Yield();
            await Task.Yield();
            await Task.Yield();

            // This uses the same six-level Parent walk as the answer handler, so both depend on
            // the same card layout.
            var scroll = ((sender as Element).Parent.Parent.Parent.Parent.Parent.Parent as ScrollView);
            var label_hidden_comment = (scroll.FindByName("comment_hidden") as Label).Parent.Parent as Frame;
            var hidden_comment = (scroll.FindByName("hidden_comment") as Label);
            if (Prefs.autoScrollToComment)
            {
                // An opened comment is scrolled into view by the same rule as after answering; a
                // closed one sends the view back to the top.
                if (item.commentOpened)
                {
                    if (scroll.Content.Height > scroll.Height)
                    {
                        if (label_hidden_comment.Height > scroll.Height - btnPrev.Height)
                            await scroll.ScrollToAsync(0, hidden_comment.Y, true);
                        else
                            await scroll.ScrollToAsync(0, scroll.Content.Height - scroll.Height, true);
                    }
                }
                else
                    await scroll.ScrollToAsync(0, 0, true);
            }
        }

        // Called after every answer; no file of the class says what it animated, so it does nothing.
        void CommentAnle()
        {
        }
    }
}
