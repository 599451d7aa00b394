/*
 * Builds the rows of a marathon list page and handles their menu. LoadItems places a "start new"
 * row first, then one row per saved marathon from preferences in reverse of stored order. Each
 * row's progress, error count and color come from its stored answers checked against the question
 * config. The menu either clears a marathon's answers, shuffles its questions and reloads every
 * row, or deletes it from preferences and the visible list.
 */
using Acr.UserDialogs;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using teacher.module.Extensions;
using teacher.module.Models;
using teacher.module.Services;
using teacher.Services;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.module.Views
{
	public partial class MarathonListPage : BaseContentPage
	{
		/// <summary>
		/// Bindable row model: marName, scale, opacity, trX, progress, errors and color raise
		/// change notifications through SetProperty, while marathon and makeNew do not.
		/// </summary>
		public class ListItem : teacher.ViewModels.BaseViewModel
		{
			Marathon _marathon;
			public Marathon marathon
			{
				get => _marathon;
				set => _marathon = value;
			}

			string _marName;
			public string marName
			{
				get => _marName;
				set => SetProperty(ref _marName, value);
			}

			float _scale;
			public float scale
			{
				get => _scale;
				set => SetProperty(ref _scale, value);
			}

			float _opacity;
			public float opacity
			{
				get => _opacity;
				set => SetProperty(ref _opacity, value);
			}

			float _trX;
			public float trX
			{
				get => _trX;
				set => SetProperty(ref _trX, value);
			}

			/// <summary>
			/// Starts at 0.98 scale and half opacity, then adds 0.005 scale every 10 ms, so about
			/// four steps. Opacity then stands near 0.7, and the final assignments snap both values
			/// to 1.
			/// </summary>
			public async Task AnimateClick()
			{
				scale = 0.98f;
				opacity = 0.5f;
				while (scale < 1f)
				{
					scale = Math.Min(scale + 0.005f, 1f);
					opacity += 0.05f;
					await Task.Delay(10);
				}
				scale = 1f;
				opacity = 1f;
			}

			/// <summary>
			/// Shifts the row 20 units, holds it for 300 ms, then slides it back 1 unit per 10 ms,
			/// about 20 steps.
			/// </summary>
			public async Task AnimateBack()
			{
				trX = 20f;
				await Task.Delay(300);

				while (trX > 0f)
				{
					trX -= 1f;
					await Task.Delay(10);
				}
			}

			string _progress;
			public string progress
			{
				get => _progress;
				set => SetProperty(ref _progress, value);
			}

			string _errors;
			public string errors
			{
				get => _errors;
				set => SetProperty(ref _errors, value);
			}

			Color _color;
			public Color color
			{
				get => _color;
				set => SetProperty(ref _color, value);
			}

			public bool makeNew { get; set; }

			public string name
			{
				// dateCreated is read as DateTime ticks and formatted with Strings.DateTime.
				get => Strings.Marathon + new DateTime(marathon.dateCreated).ToString(Strings.DateTime);
			}

			public ListItem(BaseContentPage content, Marathon bm) : base(content)
			{
				this.marathon = bm;
				// Backing fields are set directly, so construction raises no change notifications.
				this._scale = 1f;
				this._opacity = 1f;
				this._trX = 0f;
			}
		}

		private async void OnNewMarathonTapped(object sender, EventArgs e)
		{
			// At most 10 saved marathons are allowed before a new one can be started.
			if (teacher.module.Services.Prefs.GetMarathonList().list.Count >= 10)
				await DisplayAlert(Strings.Alert, Strings.MarathonListFilled, Strings.Ok);
			else
				await Navigation.PushAsync(new MarathonCategorySelectorPage());
		}

		private async void OnMenuButtonClicker(object sender, EventArgs e)
		{
			var delete = Strings.DeleteMarathon;
			var edit = Strings.EditMarathon;
			var menu = await DisplayActionSheet(Strings.Action, Strings.Cancel, null, edit, delete);
			if (menu == edit)
			{
				try
				{
					// The row is taken from the tapped view's BindingContext. A failed cast is
					// caught below.
					var b = (BindableObject)sender;
					var o = (ListItem)b.BindingContext;
					
					if (o == null)
						return;

					if (items.IndexOf(o) > -1)
					{
						var list = teacher.module.Services.Prefs.GetMarathonList();
						// dateCreated acts as the marathon's identity when matching the row to
						// storage.
						var item = list.list.FirstOrDefault(x => x != null && x.dateCreated == o.marathon.dateCreated);

						if (item != null)
						{
							// Editing resets progress: every answer is cleared, the question order
							// is shuffled and the list is saved before rows are rebuilt.
							item.questions.ForEach(x => x.answers.Clear());
							teacher.Services.ClientExtensions.Shuffle(item.questions);
							teacher.module.Services.Prefs.SetMarathonList(list);
						}
					}
					await LoadItems();
				}
				catch
				{
					// Hides the loading indicator that LoadItems may have left showing.
					UserDialogs.Instance.HideLoading();
				}
			}
			else if (menu == delete)
			{
				try
				{
					var b = (BindableObject)sender;
					var o = (ListItem)b.BindingContext;

					if (o == null)
						return;
					if (items.IndexOf(o) > -1)
					{
						var list = teacher.module.Services.Prefs.GetMarathonList();
						var item = list.list.FirstOrDefault(x => x != null && x.dateCreated == o.marathon.dateCreated);
						if (item != null)
						{
							// Storage and the visible collection are changed only when a stored
							// match exists.
							list.list.Remove(item);
							teacher.module.Services.Prefs.SetMarathonList(list);
							items.Remove(o);
						}
					}
				}
				catch { }
			}
		}

		private async Task LoadItems()
		{
			UserDialogs.Instance.ShowLoading(Strings.Loading);
			items.Clear();

			await Task.Delay(200);
			await Task.Yield();

			// Placeholder row with an empty Marathon, marked by makeNew.
			items.Add(new ListItem(this, new Marathon()) { makeNew = true, color = UIExtensions.GetColor("#202020"), marName = Strings.ImmediateStart });

			var config = DependencyService.Get<MockDataStore>().config;
			// Caches config questions by id across all marathons, so each id is searched in config
			// once.
			var indexList = new Dictionary<string, QuestionItem>();

			var list = Prefs.GetMarathonList().list;
			for (var i = list.Count - 1; i >= 0; i--)
			{
				if (list[i] == null)
				{
					continue;
				}

				for (int j = list[i].questions.Count - 1; j >= 0; j--)
				{
					var id = list[i].questions[j].id;
					if (!indexList.ContainsKey(id))
					{
						var qi = config.items.FirstOrDefault(ix => ix.id == id);
						if (qi == null)
						{
							// Questions with no config entry are dropped from this list before
							// counting.
							list[i].questions.RemoveAt(j);
							continue;
						}

						indexList[qi.id] = qi;
					}
				}

				// A question counts as correct only if it has answers, every chosen answer is among
				// its right answers and every right answer is chosen. For example, 10 questions with
				// 6 answered and 4 correct show "6/10" and 2 errors.
				var counter = list[i].questions.Count(x => x.answers.Count > 0 && x.answers.All(y => indexList.TryGetValue(x.id, out var qi) && qi.rightAnswers.Contains(y)) && indexList[x.id].rightAnswers.All(y => x.answers.Contains((byte)y)));
				// Answered questions, correct or not.
				var complete = list[i].questions.Count(x => x.answers.Count > 0);
				// errors stays null when nothing is wrong. The first color marks a marathon fully
				// answered without errors; any other state gets the second.
				items.Add(
					new ListItem(this, list[i])
					{
						progress = Strings.Completed + complete.ToString() + "/" + list[i].questions.Count.ToString(),
						errors = complete - counter > 0 ? Strings.Errors + (complete - counter).ToString() : null,
						marName = list[i].name,
						color = complete == list[i].questions.Count && complete - counter == 0 ? UIExtensions.GetColor("#2995b2") :
						UIExtensions.GetColor("#1e901e")
					});
			}
			UserDialogs.Instance.HideLoading();
		}
	}
}
