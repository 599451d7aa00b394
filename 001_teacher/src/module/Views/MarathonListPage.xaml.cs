/*
 * Shows a titled list of marathon items bound to the page itself; tapping an item plays its click
 * animation, then either starts a new marathon for the item flagged makeNew or opens that item's
 * question blocks.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using teacher.module.Models;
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

			// Binding to the page itself lets the XAML reach items directly.
			BindingContext = this;
		}

		/// <summary>
		/// True only while a tapped item animates, so taps in that time are dropped instead of
		/// starting a second navigation.
		/// </summary>
		bool isBusyItemClick = false;

		public async void ItemClickHandler(object sender, EventArgs args)
        {
			if (isBusyItemClick)
				return;

			BindableObject view = (BindableObject)sender;
			ListItem it = (ListItem)view.BindingContext;

			isBusyItemClick = true;
			await it.AnimateClick();
			isBusyItemClick = false;

			if (it != null && it.makeNew)
            {
				OnNewMarathonTapped(sender, args);
				return;
            }

			OpenQuestionBlocks(it);
		}

		protected override void OnDisappearing()
        {
			// The list is emptied each time the page leaves the screen.
			items.Clear();
			base.OnDisappearing();
		}

		void MyProfile_Clicked(object sender, EventArgs e)
		{
			// The profile button opens the settings entry of the root menu page.
			MenuPage.rootPage.NavigateFromMenu((int)MenuElementType.Settings);
		}
	}
}
