/*
 * Handles taps in the side menu. Each tap plays a press animation, clears the previous row
 * highlight, then opens a URL, runs an action or navigates. On iOS, when both config values are
 * set, an endless loop shows a starter pack countdown until expiry, hides it until the next offer
 * date, resets the offer and starts over.
 */
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using teacher.module.Models;
using teacher.module.Views;
using teacher.Services;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.Views
{
	public partial class MenuPage : BaseContentPage
	{
		// The highlighted menu row, cleared before the next tap.
		Layout currentMenuItemBackground;

		/// <summary>
		/// Opacity climbs from 0.25 by 0.05 per step, and the step waits 10 ms only while opacity
		/// is below 0.5, so the first few steps are slow and the rest run at once.
		/// </summary>
		public async Task AnimateClick(Layout layout)
        {
			layout.Scale = 0.98f;
			layout.Opacity = 0.25f;
			while(layout.Opacity < 1)
            {
				layout.Scale = System.Math.Min(1, layout.Scale + 0.01f);
				layout.Opacity += 0.05f;
				if(layout.Opacity >= 0.5f)
					continue;
				await Task.Delay(10);
            }
			// The stepped float values can overshoot or fall just short, so the final state is set
			// exactly.
			layout.Opacity = 1f;
			layout.Scale = 1;
        }
		
		async void pageTapped(object sender, System.EventArgs e)
        {
			if (currentMenuItemBackground != null)
				currentMenuItemBackground.BackgroundColor = Color.Transparent;
			// Cleared so that a tap on the header leaves no row highlighted.
			currentMenuItemBackground = null;
			await AnimateClick(sender as Layout);
			rootPage.NavigateFromMenu((int)MenuElementType.DatabaseSelector);
        }

		async void anyItemSelected(object sender, System.EventArgs e)
        {
			if (currentMenuItemBackground != null)
				currentMenuItemBackground.BackgroundColor = Color.Transparent;
			var clickedLayout = ((BindableObject)sender);
			var selectedItem = (CustomMenuItem)clickedLayout.BindingContext;
			await selectedItem.AnimateClick();
			// A URL takes precedence over an action, and an action over a page.
			if(!string.IsNullOrEmpty(selectedItem.url))
			{
				selectedItem.url.OpenURL();
				return;
			}
			if(selectedItem.action != null)
            {
				selectedItem.action();
				return;
            }
			rootPage.NavigateFromMenu(new NavigationPage(selectedItem.page));
		}

		async void StarterPackCounter(AppConfig cfg)
        {
			if (Device.RuntimePlatform == Device.iOS && !string.IsNullOrEmpty(cfg.scode) && !string.IsNullOrEmpty(cfg.starterPackString))
			{
				while (true)
				{
					var expirationPayment = module.Services.Prefs.GetStarterPackExpirationDate();
					while (expirationPayment - System.DateTime.Now > System.TimeSpan.Zero)
					{
						this.starterPackString = cfg.starterPackString;
						// The "hh" format shows only the hours part, so 1 day 2 hours displays as
						// 02:00:00.
						starterPackCounter = (expirationPayment - System.DateTime.Now).ToString("hh\\:mm\\:ss");
						await Task.Delay(1000);
					}
					starterPackCounter = null;
					starterPackString = null;

					var nextOffer = module.Services.Prefs.GetNextStarterPackDate();
					while(nextOffer > System.DateTime.Now)
					{
						// Polls every five seconds until the next offer date passes.
						await Task.Delay(5000);
					}

					// After the reset, the loop re-reads the expiration date and the countdown
					// starts again.
					module.Services.Prefs.ResetStarterPack();
					await Task.Delay(1000);
				}
			}
			else
            {
				starterPackCounter = null;
				starterPackString = null;
			}
        }
	}
}
