/*
 * Lists question categories built from the data store's configured item types and opens the
 * matching page when one is tapped. Each entry pairs a title with a type mask. On selection, the
 * number of configured categories the mask covers decides between a themes page and the questions
 * themselves. The question-block size setting then decides between a carousel and a block page.
 * With exactly one entry, the page forwards straight to the next page and removes itself from the
 * stack.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using teacher.module.Models;
using teacher.module.Services;
using teacher.module.Views;
using teacher.Services;
using teacher.ViewModels;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;



namespace teacher.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CategorySelectorPage : BaseContentPage
	{
		public class Item : BaseViewModel
		{
			private string _title;

			/// <summary>
			/// Bit set of question types this entry covers, compared with HasFlag against category
			/// masks and item types.
			/// </summary>
			public QuestionTypeMask mask;

			public string title
			{
				get
				{
					return _title;
				}
				set
				{
					_title = value;
				}
			}

			public Item(BaseContentPage content) : base(content)
			{
			}
		}

		private ObservableCollection<Item> _menuItems;

		public ObservableCollection<Item> menuItems => _menuItems;

		public CategorySelectorPage()
		{
			InitializeComponent();
			_menuItems = new ObservableCollection<Item>();
			prepareTitleMenu();
			_menuItems = new ObservableCollection<Item>();
			DependencyService.Get<MockDataStore>().config.cfg.itemTypes.ForEach(delegate(TypeItem t)
			{
				_menuItems.Add(new Item(this)
				{
					title = t.name,
					mask = (QuestionTypeMask)t.mask
				});
			});
			BindingContext = this;
			listView.ItemTapped += HandleItemTapped;
			// A lone entry is selected automatically, so the user never sees a one-row list.
			if (_menuItems.Count == 1)
			{
				SelectItem(_menuItems[0], removeFromNaviStack: true);
			}
		}

		~CategorySelectorPage()
		{
			listView.ItemTapped -= HandleItemTapped;
		}

		private async void HandleItemTapped(object c, ItemTappedEventArgs e)
		{
			Item item = (Item)e.Item;
			SelectItem(item);
			// The short pause keeps the tap highlight visible before the selection is cleared.
			await Task.Delay(200);
			listView.SelectedItem = null;
		}

		private async void SelectItem(Item item, bool removeFromNaviStack = false)
		{
			// When called from the constructor, yielding lets construction finish before any
			// navigation starts.
			await Task.Yield();
			// Example: entry mask 6 with categories of mask 2 and 4 counts 2, so a ThemesPage
			// opens; a category mask of 0 always matches.
			if (Enumerable.Count(DependencyService.Get<MockDataStore>().config.categories, (QuestionCategory x) => item.mask.HasFlag(x.mask)) <= 1)
			{
				List<QuestionItem> itms = DependencyService.Get<MockDataStore>().config.items.FindAll((QuestionItem x) => item.mask.HasFlag(x.itemType));
				// -1 means no limit; with size 20 and 35 items, blocks are shown.
				if (Prefs.questionBlockSize == -1 || itms.Count <= Prefs.questionBlockSize)
				{
					await ((NavigableElement)this).Navigation.PushAsync((Page)new CarouselPage(itms, item.title));
				}
				else
				{
					await ((NavigableElement)this).Navigation.PushAsync((Page)new QuestionBlocksPage(itms, item.title));
				}
			}
			else
			{
				await ((NavigableElement)this).Navigation.PushAsync((Page)new ThemesPage(item.mask, item.title));
			}
			if (removeFromNaviStack)
			{
				await Task.Yield();
				((NavigableElement)this).Navigation.RemovePage((Page)this);
			}
			// Stores the selected mask as the last category id.
			Prefs.lastCategoryId = (int)item.mask;
		}

		/// <summary>
		/// Chooses the same page as SelectItem, but returns it without navigating.
		/// </summary>
		public Page GetNextPage(Item item)
		{
			if (Enumerable.Count(DependencyService.Get<MockDataStore>().config.categories, (QuestionCategory x) => item.mask.HasFlag(x.mask)) > 1)
			{
				return new ThemesPage(item.mask, item.title);
			}
			List<QuestionItem> itms = DependencyService.Get<MockDataStore>().config.items.FindAll((QuestionItem x) => item.mask.HasFlag(x.itemType));
			if (Prefs.questionBlockSize == -1 || itms.Count <= Prefs.questionBlockSize)
			{
				return new CarouselPage(itms, item.title);
			}
			return new QuestionBlocksPage(itms, item.title);
		}

		// The title view with its icon comes from the XAML; nothing is left to prepare here.
		private void prepareTitleMenu()
		{
		}

		private void Tag_search_page(object sender, EventArgs e)
		{
			// Routes through the root menu page to the settings entry.
			MenuPage.rootPage.NavigateFromMenu((int)MenuElementType.Settings);
		}
	}
}
