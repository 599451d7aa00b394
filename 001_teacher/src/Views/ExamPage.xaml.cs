/*
 * Runs a timed exam over one or more tickets as a carousel of question cards. The constructor may
 * shuffle questions, creates a per-second timer and calls InitTicket for the first ticket.
 * InitTicket turns each question into a card with answer rows, may reorder the answers and
 * recompute their right indexes, then publishes the cards in list and appends them to items.
 * Tapping answers marks them, Validate fixes the current card or first offers extra questions, and
 * GoToNextItem moves to the next unfixed card and sets finished when none remain. While the page
 * is shown, the volume keys step through the carousel.
 */
using teacher.module.Extensions;
using teacher.module.Models;
using teacher.module.Services;
using teacher.module.Views;
using teacher.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Timers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Timer = System.Timers.Timer;

namespace teacher.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ExamPage : BaseContentPage
	{
		/// <summary>
		/// Cards of the current ticket, bound to the carousel; InitTicket replaces the whole
		/// collection, while GetExtraQuestions appends to it.
		/// </summary>
		public ObservableCollection<ExamCarouselItem> list { get; set; } = new ObservableCollection<ExamCarouselItem>();

		private bool _finished = false;
		/// <summary>
		/// Setting it raises a change only for isResultVisible, which mirrors it.
		/// </summary>
		public bool finished
		{
			get => _finished;
			set
			{
				_finished = value;
				OnPropertyChanged(nameof(isResultVisible));
			}
		}

		public bool isResultVisible => finished;
		/// <summary>
		/// Nothing notifies this automatically, so it is raised by hand after list is replaced or
		/// grown.
		/// </summary>
		public bool isExamVisible => list.Count > 0;

		private bool _isCheatVisible = false;
		public bool isCheatVisible
		{
			get => _isCheatVisible;
			set
			{
				_isCheatVisible = value;
				OnPropertyChanged(nameof(isCheatVisible));
			}
		}

		private ExamCarouselItem currentItem = null;

		/// <summary>
		/// Every card built on this page, across tickets; unlike list it is never replaced, so the
		/// extras already opened for a ticket are counted from it.
		/// </summary>
		private List<ExamCarouselItem> items = new List<ExamCarouselItem>();
		private List<Ticket> tickets = new List<Ticket>();
		private MockDataStore config;
		private bool multipleCheck = false;

		/// <summary>
		/// Index into tickets of the ticket being taken; only the first ticket is initialised here.
		/// </summary>
		private int iter = 0;
		private TimeSpan startTimeSpan;
		private TimeSpan timeSpan;
		private Timer timer;

        public ExamPage(List<Ticket> tickets, bool shuffle = true) : base()
        {
			InitializeComponent();

			InitAnalytics();
			
			isCheatVisible = false;

			try
			{
				// Shuffling happens in place on the passed ticket lists and is skipped when the
				// caller asks or the config has the notshuffle tag; a failure is only reported to
				// analytics, and the exam goes on with whatever order results.
				if (shuffle && !DependencyService.Get<MockDataStore>().config.cfg.HasTag("notshuffle"))
				{
					tickets.ForEach(x => x.questions.Shuffle());
					tickets.ForEach(x => x.extraQuestions.Shuffle());
				}
			}
			catch (Exception ex)
			{
				Analytics.AnalyticsService.TrackError("Shuffle", ex.ToString());
			}

			this.tickets = tickets;
			config = DependencyService.Get<MockDataStore>();
			// True if any config item has other than exactly one right answer, and the flag then
			// lets every card keep several marks. Example: right-answer counts 1, 1, 2 give true.
			multipleCheck = !config.config.items.All(x => x.rightAnswers.Count == 1);
			iter = 0;

			// Fires every 1000 ms and repeats; Elapsed is raised off the UI thread, so its handler
			// marshals the work to the main thread.
			timer = new Timer()
			{
				Interval = 1000,
				AutoReset = true,
			};
			timer.Elapsed += _timer_Elapsed;

			// InitTicket runs before BindingContext is set, so the first binding already sees the
			// filled list.
			InitTicket(this.tickets[iter]);
			BindingContext = this;
		}

		#region Timer
		protected override void OnAppearing()
        {
            base.OnAppearing();

			// A finished exam keeps its timer stopped when the page is shown again.
			if (!finished)
				timer.Start();

			// Subscribing here and unsubscribing in OnDisappearing ties the volume keys to this
			// page only while it is visible.
			App.OnVolumeClick += App_OnVolumeClick;
		}

        protected override void OnDisappearing()
        {
			timer.Stop();

			App.OnVolumeClick -= App_OnVolumeClick;

			base.OnDisappearing();
		}

        private void App_OnVolumeClick(bool obj)
        {
			var item = currentItem;
			// true steps forward and false steps back; the bound checks stop at the first and last
			// card instead of wrapping.
			if (obj)
            {
				var index = list.IndexOf(item) + 1;

				if (index < list.Count)
				{
					carousel.Position = index;
					ItemScrolled();		
				}
            }
            else
            {
				var index = list.IndexOf(item) - 1;

				if (index >= 0)
				{
					carousel.Position = index;
					ItemScrolled();
				}
			}
        }

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
			Device.BeginInvokeOnMainThread(ExamPage_Appearing);
        }

		private void InitTicket(Ticket c)
        {
			// startTimeSpan keeps the ticket's initial minutes, while timeSpan is the running
			// value.
			startTimeSpan = new TimeSpan(0, c.minutes, 0);
			timeSpan = startTimeSpan;
			timer.Start();

			var itms = new List<ExamCarouselItem>();
			for (int k = 0; k < c.questions.Count; k++)
            {
				var item = new ExamCarouselItem(this)
				{
					number = k + 1,
					dataItem = c.questions[k],
					sortedRightAnswers = new List<int>(c.questions[k].rightAnswers),
					errors = Prefs.GetItemErrors(c.questions[k]),
					hasImage = !string.IsNullOrEmpty(c.questions[k].image),
					hasComment = !string.IsNullOrEmpty(c.questions[k].comment),
					isSpecial = c.questions[k].special,
					isFavorite = Prefs.GetItemFavorite(c.questions[k]),
					isExtra = false,
					ticket = c,
					hasMultipleAnswers = multipleCheck
				};

				var ai = 0;
				foreach (var a in c.questions[k].answers)
                {
					item.answers.Add(new ExamCarouselItemAnswer(item, this)
					{
						color = "LightGray".GetColor(),
						text = a,
						marked = false,
						isRight = item.sortedRightAnswers.Contains(ai)
					});

					ai++;
                }

				// Answers are reordered by swapping each position with a random one, and
				// sortedRightAnswers is then rebuilt from the new positions. Example: a right
				// answer moved from 0 to 2 gives sortedRightAnswers [2].
				if (!item.dataItem.disableRandom && Prefs.randomizeAnswers)
                {
					var random = new Random();
					
					for (int i = 0; i < item.answers.Count; i++)
	                {
						var randomIndex = random.Next(item.answers.Count);

						if (randomIndex != i)
                        {
							var tempItemForExCarousel = item.answers[i];
							item.answers[i] = item.answers[randomIndex];
							item.answers[randomIndex] = tempItemForExCarousel;

							var itemsTemp = item.answers;
							item.answers = itemsTemp;
						}	
					}

					item.sortedRightAnswers.Clear();
					for (int j = 0; j < item.answers.Count; j++)
                    {
						if (item.answers[j].isRight)
							item.sortedRightAnswers.Add(j);
                    }
				}

				itms.Add(item);
            }

			finished = false;
			Title = c.title ?? "";

			// A new collection is assigned rather than the old one being filled.
			list = new ObservableCollection<ExamCarouselItem>(itms);
			items.AddRange(itms);
			OnPropertyChanged(nameof(isExamVisible));
			
			ItemScrolled();
			
			// With several tickets, an alert tells the user which variant, by its title, is being
			// taken.
			if (tickets.Count > 1)
            {
				DisplayAlert("Внимание!", "Вы сдаёте " + Title + " вариант экзамена!", "Продолжить");
            }
			
			// Both the carousel and the number strip go back to their start for the new ticket.
			carousel.ScrollTo(0, -1, ScrollToPosition.Center, false);
			scrollView.ScrollToAsync(0, 0, true);
		}
		
		private void CarouselViewOnCurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
		{
			var item = e.CurrentItem;
			if (item is null)
				return;
			
			currentItem = item as ExamCarouselItem;

			// The current card is enlarged to 1.2 and any other enlarged card is set back to 1;
			// cards already at the right scale are left untouched.
			foreach (var x in list)
            {
				if (x != item && x.scale > 1f)
					x.scale = 1f;
				else if (x == item && x.scale < 1.2f)
					x.scale = 1.2f;
			}
		}

		private void ItemScrolled()
        {
			// Fixed cards are drawn dark green, and all others in the light shade.
			foreach (var x in list)
			{
				if (x.isFixed)
					x.color = "DarkGreen".GetColor();
				else
					x.color = "#eee".GetColor();
			}
		}
		#endregion

		#region Actions
		private void ImageTapped(object sender, EventArgs e)
		{
			var item = (ExamCarouselItem)((BindableObject)sender).BindingContext;
			Navigation.PushAsync(new ImagePage(item.dataItem.getImage));
			ItemScrolled();
		}

		private void InlineButtonTapped(object sender, EventArgs e)
		{
			var item = (ExamCarouselItem)((BindableObject)sender).BindingContext;

			var index = list.IndexOf(item);
			if (index < list.Count)
			{
				carousel.Position = index;
				carousel.ScrollTo(index, position: ScrollToPosition.MakeVisible, animate: true);
			}
		}

		private void AnswerTapped(object sender, EventArgs e)
		{
			var answer = (ExamCarouselItemAnswer)((BindableObject)sender).BindingContext;
			// A fixed card rejects any change with an alert.
			if (answer.owner.isFixed)
			{
				DisplayAlert("Внимание", "Нельзя изменять ответ после фиксации", "OK");
				return;
			}

			answer.marked = !answer.marked;
			answer.color = answer.marked ? "LightGreen".GetColor() : "LightGray".GetColor();

			// In single-answer mode, marking one answer unmarks and greys all the others;
			// unmarking leaves the rest as they are, so a card may end with no mark.
			if (!answer.owner.hasMultipleAnswers)
            {
				if (answer.marked)
				{
					foreach (var a in answer.owner.answers)
					{
						if (a != answer)
						{
							a.marked = false;
							a.color = "LightGray".GetColor();
						}
					}
				}
			}
		}
		#endregion

		private async void Validate()
		{
			// Before the last card, a ticket with extras left first offers 1 to N extra questions;
			// choosing a count opens them, dismissing opens none, and in both cases the current
			// card is not fixed on this call.
			if (currentItem.ticket.extraQuestions.Count > 0 && currentItem.isBeforeLast)
			{
				var optinos = new string[currentItem.ticket.extraQuestions.Count];
				for (int i = 0; i < optinos.Length; i++)
					optinos[i] = i + 1 + " " + Morphological.GetNumericEnding(i + 1, new string[] { "вопрос", "вопроса", "вопросов" });

				var r = await DisplayActionSheet("Выберите количество вопросов", null, null, optinos);
				// The chosen text is matched back to its position, so option i opens i + 1
				// questions.
				for (int i = 0; i < optinos.Length; i++)
					if (optinos[i] == r)
					{
						GetExtraQuestions(i + 1);
						break;
					}
				
				return;
			}

			carousel.IsSwipeEnabled = true;
			currentItem.isFixed = true;
			ItemScrolled();

			var item = items[items.IndexOf(currentItem)];
			item.isFixed = true;
			items[items.IndexOf(currentItem)] = item;

			GoToNextItem(currentItem);
		}

		private string GetCountWithEnding(int count)
		{
			if (count % 10 <= 1 || count % 10 >= 5 || (count >= 10 && count <= 20))
				return count.ToString() + "";

			return count.ToString() + "";
		}

		void GetExtraQuestions(int count)
        {
			// Opening extras resets the countdown to the ticket's extraMinutesPerOpen rather than
			// adding to the time left.
			var ticket = tickets[iter];
			timeSpan = new TimeSpan(0, ticket.extraMinutesPerOpen, 0);
			startTimeSpan = timeSpan;
			timer.Start();

			// Extra items are numbered on from the main questions and the extras already opened.
			// Example: 20 main questions and 2 extras are numbered 21 and 22, and a later extra 23.
			var n = ticket.questions.Count + items.Count(x => x.isExtra && x.ticket == ticket) + 1;
			// Takes the first count extras in order; they are removed afterwards, so a later open
			// takes the next ones.
			for (int k = 0; k < count; k++)
			{
				var item = new ExamCarouselItem(this)
				{
					number = n++,
					dataItem = ticket.extraQuestions[k],
					sortedRightAnswers = new List<int>(ticket.extraQuestions[k].rightAnswers),
					errors = Prefs.GetItemErrors(ticket.extraQuestions[k]),
					hasImage = !string.IsNullOrEmpty(ticket.extraQuestions[k].image),
					hasComment = !string.IsNullOrEmpty(ticket.extraQuestions[k].comment),
					isSpecial = ticket.extraQuestions[k].special,
					isFavorite = Prefs.GetItemFavorite(ticket.extraQuestions[k]),
					isExtra = true,
					ticket = ticket,
					hasMultipleAnswers = multipleCheck
				};

				var ai = 0;
				foreach (var a in ticket.extraQuestions[k].answers)
				{
					item.answers.Add(new ExamCarouselItemAnswer(item, this)
					{
						color = "LightGray".GetColor(),
						text = a,
						marked = false,
						isRight = item.sortedRightAnswers.Contains(ai)
					});

					ai++;
				}

				if (!item.dataItem.disableRandom && Prefs.randomizeAnswers)
				{
					var random = new Random();

					for (int i = 0; i < item.answers.Count; i++)
					{
						var randomIndex = random.Next(item.answers.Count);

						if (randomIndex != i)
						{
							var tempItemForExCarousel = item.answers[i];
							item.answers[i] = item.answers[randomIndex];
							item.answers[randomIndex] = tempItemForExCarousel;

							var itemsTemp = item.answers;
							item.answers = itemsTemp;
						}
					}

					item.sortedRightAnswers.Clear();
					for (int j = 0; j < item.answers.Count; j++)
					{
						if (item.answers[j].isRight)
							item.sortedRightAnswers.Add(j);
					}
				}

				list.Add(item);
				items.Add(item);
			}

			ticket.extraQuestions.RemoveRange(0, count);
			OnPropertyChanged(nameof(isExamVisible));

			ItemScrolled();
		}

		private void GoToNextItem(ExamCarouselItem item)
		{
			// finished becomes true once every card in list is fixed, which stops the timer and
			// shows the result.
			var firstOpen = list.FirstOrDefault(x => !x.isFixed);
			finished = firstOpen == null;
			if (finished)
				timer.Stop();

			if (!finished)
			{
				var found = false;
				// Searches forward from the given card; if no open card lies after it, the search
				// falls back to the first open card.
				for (int i = list.IndexOf(item) + 1; i < list.Count; i++)
				{
					if (!list[i].isFixed)
					{
						carousel.Position = i;
						// The strip is scrolled so the chosen card sits about five slots from the
						// left. Example: content 1000 wide with 20 cards and i = 8 scrolls to 1000
						// / 20 * 3 = 150. On iOS it scrolls only when the content is wider than
						// the view.
						if (Device.RuntimePlatform == Device.iOS)
						{
							if (scrollView.Content.Width > scrollView.Width)
								scrollView.ScrollToAsync(scrollView.ContentSize.Width / list.Count * (i - 5f), 0, true);
						}
						else
						{
							scrollView.ScrollToAsync(scrollView.ContentSize.Width / list.Count * (i - 5f), 0, true);
						}

						found = true;
						break;
					}
				}

				if (!found)
				{
					carousel.Position = list.IndexOf(firstOpen);
					if (Device.RuntimePlatform == Device.iOS)
					{
						if (scrollView.Content.Width > scrollView.Width)
							scrollView.ScrollToAsync(scrollView.ContentSize.Width / list.Count * (list.IndexOf(firstOpen) - 5f), 0, true);
					}
					else
					{
						scrollView.ScrollToAsync(scrollView.ContentSize.Width / list.Count * (list.IndexOf(firstOpen) - 5f), 0, true);
					}
				}
			}
		}
		
		void ResultButton_OnClicked(object? sender, EventArgs e)
		{
			// Leaves the exam through the menu's root page, opening the settings entry.
			MenuPage.rootPage.NavigateFromMenu((int)MenuElementType.Settings);
		}
		
		void CheatLabel_OnTapped(object? sender, EventArgs e)
		{
			DisplayAlert("Читы", "Верный ответ для вариантов с одним правильным ответом - это первый (самый верхний из отмеченных)", "OK");
		}

		private void InitAnalytics()
		{
			// Reports one exam event each time the page is created; nothing is sent when no
			// reporter is set.
			ApiManager.ReportEvent?.Invoke("exam");
		}

		/// <summary>
		/// The answer button on a card: checks and counts the answer of that card, then fixes it.
		/// </summary>
		private void AnswerButton_Clicked(object sender, EventArgs e)
		{
			currentItem = (ExamCarouselItem)((BindableObject)sender).BindingContext;
			vr_PropertyChanged(sender, null);
		}
	}
}
