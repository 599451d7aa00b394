/*
 * Builds one list row for each configuration held by the shared MockDataStore and binds the page
 * to itself. A tap swaps the store's current configuration, tells Prefs, and then navigates
 * through the menu's root page.
 */
using System.Collections.Generic;
using System.Linq;
using teacher.module.Models;
using teacher.module.Services;
using teacher.module.Views;
using teacher.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.Views
{
	/// <summary>
	/// Lists the loaded question databases; choosing one makes it the current database and opens
	/// the landing page.
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DbSelectorPage : BaseContentPage
	{
		/// <summary>
		/// Row model for the list: the shown description, whether the row is current, and the
		/// configuration it stands for.
		/// </summary>
		public class Item
		{
			public string title { get; set; }
			public bool selected { get; set; }
			public MockDataStore.ConfigurationItem config;
		}

		public List<Item> items { get; set; }

		public DbSelectorPage()
		{
			InitializeComponent();
			MockDataStore store = DependencyService.Get<MockDataStore>();
			// selected is true for the entry that equals store.config. The list is built once, so
			// it does not refresh if the configuration changes later.
			items = store.configList.Select(c => new Item { title = c.cfg.dbDescription, selected = c == store.config, config = c }).ToList();
			BindingContext = this;
		}

		private async void HandleItemTapped(object sender, ItemTappedEventArgs e)
		{
			// Clearing the selection lets the same row be tapped again and raise ItemTapped.
			listView.SelectedItem = null;
			DependencyService.Get<MockDataStore>().config = ((Item)e.Item).config;
			// Prefs is told only after the store already holds the new configuration, and the
			// landing page opens after that.
			Prefs.DatabaseChanged();
			await MenuPage.rootPage.NavigateFromMenu((int)MenuElementType.Landing);
		}
	}
}
