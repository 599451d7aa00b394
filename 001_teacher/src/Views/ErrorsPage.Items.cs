/*
 * Adds to the errors page its row and filter view models, plus handlers for tapping a question,
 * gating the page when it appears, and opening a carousel. In Favorites mode, tapping a row hands
 * it to onListRemoved. In other modes, an action sheet offers to delete that question or to clear
 * every question of its type. Either choice removes the questions from Prefs, srcList and list,
 * then raises a change for "list". Without the full version, appearing shows either the purchase
 * flow or an ad prompt, depending on which feature set contains the errors feature.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Acr.UserDialogs;
using System.Threading.Tasks;
using System.Linq;
using teacher.ViewModels;
using teacher.Services;
using teacher.module.Models;
using teacher.module.Services;
using teacher.module.Views;

namespace teacher.Views
{
	public partial class ErrorsPage : BaseContentPage
	{
		public class ListItem : BaseViewModel
		{
			private QuestionItem _dataItem;
			private string _errors;
			private bool _hasRemoveButton;
			private string _title;
			public int order;
			public QuestionItem dataItem { get => _dataItem; set => SetProperty(ref _dataItem, value); }
			public string errors { get => _errors; set => SetProperty(ref _errors, value); }
			public bool hasRemoveButton { get => _hasRemoveButton; set => SetProperty(ref _hasRemoveButton, value); }
			public string title { get => _title; set => SetProperty(ref _title, value); }

			public ListItem(BaseContentPage content) : base(content)
			{
			}
		}

		public class FilterItem : BaseViewModel
		{
			private string _name;
			public QuestionTypeMask mask;
			public string name { get => _name; set => SetProperty(ref _name, value); }

			public FilterItem(string n, BaseContentPage content) : base(content)
			{
				name = n;
			}
		}
		async void QuestionFrame_Tapped(System.Object sender, System.EventArgs e)
		{
			ListItem item = (ListItem) (((Xamarin.Forms.BindableObject)sender).BindingContext);
			if (item != null) {
				if (mode == Mode.Favorites)
				{
					onListRemoved(item);
				} else {
					MockDataStore store = DependencyService.Get<MockDataStore>();
					var deleteAction = Texts.get("delete_");
					var clearTypeAction = Texts.get("clear_") + store.config.ItemTypeToString(item.dataItem.itemType);
					var action = await DisplayActionSheet(Texts.get("clear_"), Texts.get("cancel_"), null, deleteAction, clearTypeAction);				
					if (action == deleteAction) {
						// The row is found by matching dataItem rather than by reference, and
						// Prefs removal uses that match. If nothing matches, only srcList and list
						// are changed.
						int i = list.IndexOf(x => x != null && x.dataItem == item.dataItem);
						if (i > -1)
						{
							Prefs.RemoveItem(list[i].dataItem);
						}
						srcList.Remove(item);
						list.Remove(item);
						OnPropertyChanged("list");
					}
					else if (action == clearTypeAction) {
						using (var loading = UserDialogs.Instance.Loading(Texts.get("loading_"), null, null, true, MaskType.Black)) {
							loading.Show();
							await Task.Delay(200);
							// Result blocks until the store returns. Every stored question of the
							// tapped type goes to Prefs.RemoveItem, not only those shown in the
							// list.
							foreach (var removeItem in DependencyService.Get<MockDataStore>().GetItemsAsync(false).Result.ToList().FindAll(x => x.itemType == item.dataItem.itemType)) {
								Prefs.RemoveItem(removeItem);
							}
							srcList.RemoveAll(x => x.dataItem.itemType == item.dataItem.itemType);
							var type = item.dataItem.itemType;
							// Iterates over a copy, because removing from list while enumerating
							// list itself would throw.
							new List<ListItem>(list).ForEach(x => {
								if (x.dataItem.itemType == type) list.Remove(x);
							});
							OnPropertyChanged("list");
							loading.Hide();
						}
					}
				}
			}
		}

		async Task ShowBuyPage()
		{
			var ok = await DisplayAlert(Texts.get("delete_"), Texts.get("clear_all_?"), Texts.get("delete_"), Texts.get("cancel_"));
			if (ok)
			{
				try {
					await Navigation.PushModalAsync(new NavigationPage(new UserPage()));
				}
				catch (Exception) {
				}
			}
			// Polls every 250 ms until every modal page, including UserPage, has closed. This runs
			// whether or not the user confirmed the alert.
			while (Navigation.ModalStack.Count > 0)
			{
				await Task.Delay(250);
			}
			// If the full version is still missing once the modals close, the page is left. It
			// pops when a page lies beneath, otherwise it navigates from the menu and opens the
			// menu.
			if (!Prefs.IsFullVersion())
			{
				if (Navigation.NavigationStack.Count > 1)
				{
					await Navigation.PopAsync();
				}
				else {
					await MenuPage.rootPage.NavigateFromMenu(5);
					MenuPage.rootPage.IsPresented = true;
				}
			}
			
		}

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (!Prefs.IsFullVersion())
            {
                if (ProjectSettings.paidFeatures.Contains(PaidFeature.Errors))
                {
                    await ShowBuyPage();
                }
                else if (ProjectSettings.videoAdsFeatures.Contains(PaidFeature.Errors))
                {
                    await AskForAds(true);
                }
            }

			// The tip appears only once more than 30 rows are listed. The flag set afterwards
			// keeps it from appearing again.
			if (!Prefs.marathonFromErrorsTipShown && list.Count > 30)
			{
				await Acr.UserDialogs.UserDialogs.Instance.AlertAsync(Texts.get("marathonTip"), "");
				Prefs.marathonFromErrorsTipShown = true;
			}
			
        }

		async void StackLayout_Tapped(Object v, EventArgs e)
		{
			// Fades the tapped layout to 0.6 as feedback, and restores opacity only after the
			// carousel push completes.
			await ((StackLayout)v).FadeTo(0.6, 100);
			var item = (ListItem)(((Xamarin.Forms.StackLayout)v).BindingContext);
			// The row's position in list becomes the carousel's starting index over all listed
			// questions.
			int i = list.IndexOf(x => x != null && x.dataItem == item.dataItem);
			await Navigation.PushAsync(new CarouselPage(list.ToList().ConvertAll(x => x.dataItem), Title, i, true));
			((StackLayout)v).Opacity = 1;
		}
	}
}
