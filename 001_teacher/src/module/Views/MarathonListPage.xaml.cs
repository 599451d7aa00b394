using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using teacher.Models;
using teacher.Services;
using teacher.Views;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.module.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MarathonListPage : BaseContentPage
    {
		public ObservableCollection<ListItem> items { get; set; }
		ListItem currentItem;

		public MarathonListPage()
        {
			InitializeComponent();

			Title = module.Services.Strings.GetString("Marathons");

			items = new ObservableCollection<ListItem>();

			SetNeedReloadEvent();

			BindingContext = this;
		}

		bool isBusyItemClick = false;
		async Task ReloadListAsync()
        {
			var res = await Api.GetMarathons();
			// On a failed fetch the list is left as it was, which is empty once OnDisappearing has
			// cleared it.
			if (res.success != 1)
			{
				return;
			}

			items.Clear();

			// Fetched marathons come first, and the create tile with Id -1 always goes last.
			foreach (var i in MarathonList.GetAll(false))
				items.Add(new ListItem(i));

			// add new
			items.Add(new ListItem(new Item
			{
				Id = -1,
				Name = Strings.GetString("MarathonCreate"),
				Description = Strings.GetString("MarathonCreateInfo"),
				ColorHex = $"#{0xEC:X2}{0xD4:X2}{0x81:X2}",
				IconResId = "marathon_add.png",
				makeNew = true
			}));

			collection.ItemsSource = items;
		}

		public async void ItemClickHandler(object sender, EventArgs args)
        {
			if (isBusyItemClick)
				return;

			BindableObject view = (BindableObject)sender;
			ListItem it = (ListItem)view.BindingContext;

			// Blocks further taps only while the click animation runs. The flag is cleared before
			// navigation starts.
			isBusyItemClick = true;
			await it.AnimateClick();
			isBusyItemClick = false;

			if (it != null && it.makeNew)
            {
				CreateNewItemAsync();
				return;
            }

			OpenMarathonAsync(it);
		}

		async void CreateNewItemAsync()
        {
			var res = await DisplayMarathonCreateNew();
			// Null or false means nothing was created, so the list is not reloaded.
			if (res == null || res == false)
				return;

			await ReloadListAsync();
		}

		protected override void OnAppearing()
		{
			ReloadListAsync();
			base.OnAppearing();
		}

		protected override void OnDisappearing()
        {
			// OnAppearing rebuilds the list, so it is emptied here.
			items.Clear();
			base.OnDisappearing();
		}

		void MyProfile_Clicked(object sender, EventArgs e)
		{
			MenuPage.rootPage.NavigateFromMenu(9);
		}
		async void OpenMarathonAsync(ListItem c)
		{
			await Navigation.PushAsync(new MarathonPage(c.item.Id), needAnimation);
		}
	}
}
