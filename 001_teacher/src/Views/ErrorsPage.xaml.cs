/*
 * Shows a list of questions, either the given items or the stored favourites, each labelled with
 * its type and error count and sorted so the items with the most errors come first. The
 * constructor fills the list, keeps an unfiltered copy in srcList, and then builds the filter
 * entries from the types found in the list. Choosing a filter rebuilds the bound list from srcList
 * by bitmask. In Favorites mode, the clear action and per-item removal update list, srcList and
 * the stored favourites together.
 */
namespace teacher.Views {
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.Threading.Tasks;

	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;

	using teacher.Services;
	using teacher.module.Models;
	using teacher.module.Services;

	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ErrorsPage : teacher.module.Views.BaseContentPage {
		/// <summary>
		/// Favorites adds the clear action and a remove button on each item, and Errors shows
		/// neither.
		/// </summary>
		public enum Mode {
			Errors,
			Favorites
		}

		private Mode mode;

		private bool m_hasMultipleAnswers = false;

		public bool hasMultipleAnswers {
			get => m_hasMultipleAnswers;
			set => m_hasMultipleAnswers = value;
		}

		public List<ListItem> srcList;
		private ObservableCollection<ListItem> m_list = new ObservableCollection<ListItem>();
		public ObservableCollection<ListItem> list {
			get => m_list;
			set => m_list = value;
		}
		private ObservableCollection<FilterItem> m_filterList = new ObservableCollection<FilterItem>();

		public ObservableCollection<FilterItem> filterList {
			get => m_filterList;
			set => m_filterList = value;
		}

		public ErrorsPage(string title, List<QuestionItem> items = null, Mode mode = Mode.Errors) {
			InitializeComponent();
			BackButtonVisible(true);

			MockDataStore config = DependencyService.Get<MockDataStore>();

			this.Title = title;
			this.mode = mode;

			if (items == null) {
				// fillFromFavorites has no await, so it finishes synchronously and list is filled
				// before the snapshot below is taken.
				_ = fillFromFavorites();
			} else {
				fillFromQuestions(items);
			}
			// Snapshot of the unfiltered list; filter_SelectedIndexChanged always rebuilds from
			// this copy, so every removal from list is made here too.
			srcList = new List<ListItem>(list);

			// This entry has no mask and stands for all items, because filter_SelectedIndexChanged
			// treats index 0 as unfiltered.
			filterList.Add(new FilterItem("Все", null));
			foreach (var _itemType in config.config.cfg.itemTypes) {
				var itemType = _itemType;
				if (filterList.FirstOrDefault((fItem) => fItem.name == itemType.name) == null) {
					// A single-category type is offered if any item has exactly that type. A
					// multi-category type is offered only if the number of items sharing any of
					// its bits equals its category count, so a type with 3 categories needs
					// exactly 3 such items.
					if (!config.config.ItemTypeHasMultipleCategories((QuestionTypeMask)itemType.mask) &&
							list.FirstOrDefault((item) => item.dataItem.itemType == (QuestionTypeMask)itemType.mask) != null ||
							config.config.ItemTypeHasMultipleCategories((QuestionTypeMask)itemType.mask) &&
							list.Count((item) => {
								return (item.dataItem.itemType & (QuestionTypeMask)itemType.mask) != 0;
							}) == config.config.GetItemTypeCategoriesCount((QuestionTypeMask)itemType.mask)) {
						filterList.Add(new FilterItem(itemType.name, null) {
							mask = (QuestionTypeMask)itemType.mask
						});
					}
				}
			}
			OnPropertyChanged("filterList");

			BindingContext = this;

			ProcessLayout();
		}

		private async void ProcessLayout() {
			if (mode == Mode.Favorites) {
				rightIconLayout.Children.Clear();
				Label clean = new Label() { TextColor = Color.White, FontSize = 14.0, VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Fill };
				clean.Text = "Очистить";
				clean.GestureRecognizers.Add(new TapGestureRecognizer() {
					NumberOfTapsRequired = 1, Command = new Command((ob) => {
						// Clears the list, its unfiltered copy and the stored favourites.
						list.Clear();
						srcList.Clear();
						Prefs.ClearFavorites();
					})
				});
				rightIconLayout.Children.Add(clean);
			}
		}

		void BackButtonVisible(bool visible) {
			NavigationPage.SetHasBackButton(this, visible);
		}

		private async Task fillFromFavorites() {
			fillFromQuestions(Prefs.GetFavoriteItems());
		}

		private void fillFromQuestions(List<QuestionItem> items) {
			try {
				List<ListItem> tempList = new List<ListItem>();

				foreach (QuestionItem item in items) {
					int f = Prefs.GetItemErrors(item);


					MockDataStore config = DependencyService.Get<MockDataStore>();
					if (f > 0) {
						tempList.Add(new ListItem(this) { dataItem = item, title = config.config.ItemTypeToString(item.itemType), errors = string.Format("Ошибки: {0}", f), order = f, hasRemoveButton = (mode == Mode.Favorites) });
					} else {
						tempList.Add(new ListItem(this) { dataItem = item, title = config.config.ItemTypeToString(item.itemType), order = 0, hasRemoveButton = (mode == Mode.Favorites) });
					}
				}
				// Sorts by descending error count. For orders 1 and 3, the delegate returns 3 - 1
				// = 2, so the item with 3 errors comes first.
				tempList.Sort(delegate (ListItem left, ListItem right) {
					return (-left.order) + right.order;
				});

				list = new ObservableCollection<ListItem>(tempList);

				// The list setter raises no change notice, so the binding is notified here after
				// the collection is replaced.
				OnPropertyChanged("list");
			} catch (Exception) {

			}
		}

		private void filter_SelectedIndexChanged(object sender, EventArgs e) {
			var picker = (Picker)sender;

			var selectedIndex = picker.SelectedIndex;

			if (selectedIndex > 0) {
				list = new ObservableCollection<ListItem>(srcList.FindAll(item => {
					// Matching is bitwise: a mask of 6 keeps an item of type 2 (6 & 2 = 2) and
					// drops one of type 1.
					return (item.dataItem.itemType & filterList[selectedIndex].mask) != 0;
				}));
			} else {
				list = new ObservableCollection<ListItem>(srcList);
			}
			OnPropertyChanged("list");
		}

		private void goHome_Tapped(object sender, EventArgs e) {
			// Navigates through the root menu page to its Settings entry.
			MenuPage.rootPage.NavigateFromMenu((int)MenuElementType.Settings);
		}

		private async void favSlidiingItem_RemoveRequested(object sender, EventArgs e) {
			AppShell.NextPage = async delegate () { };
		}

		/// <summary>
		/// Removing the item from srcList as well as from list keeps a later filter change from
		/// bringing it back.
		/// </summary>
		private void onListRemoved(ListItem item) {
			Prefs.SetItemFavorite(item.dataItem, itemFavorite: false);
			srcList.Remove(item);
			list.Remove(item);
		}
	}
}
