/*
 * Runs the starter-pack countdown on the user page. On Android with fast buy on and both config
 * strings set, AppearingAct loops forever: it refreshes the counter each second until expiry, then
 * clears it and reloads the category, waits for the next pack date, and resets the pack.
 */
using System;
using System.Threading.Tasks;
using teacher.module.Services;
using static teacher.module.Services.AppConfig;
using static teacher.module.Services.AppDBService;
using static teacher.module.Services.CoreService;
using static teacher.module.Services.DataService;
using static teacher.module.Services.Prefs;
using static teacher.module.Services.Utils;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Teacher.Localize;
using Xamarin.Forms.PinchZoom;
using Plugin.InAppBilling;
using Rg.Plugins.Popup.Services;
using teacher.module.Popups;
using Acr.UserDialogs;
using System.ComponentModel;
using teacher.module.Views;

namespace teacher.Views
{
	public partial class UserPage : BaseContentPage, INotifyPropertyChanged
	{
		async void ShowStarterPackCounter(AppConfig cfg)
		{
			UpdateStarterPackCounter(AppConfig.current);

			// Reloads only when no category is loaded or it has no base price yet.
			if (currentCategory?.basePrice == null)
				await ReloadCategory(false);
		}

		async Task ShowAlert(string msg)
		{
			await UserDialogs.Instance.AlertAsync(msg);
		}

		async void AppearingAct(AppConfig cfg)
		{
			if (!useFastBuy)
				return;
			try
			{
				if(Device.RuntimePlatform == Device.Android && !string.IsNullOrEmpty(cfg.scode) && !string.IsNullOrEmpty(cfg.starterPackString))
				{
					bool reactivated = false;
					while (true)
					{
						var d = GetStarterPackExpirationDate();
						while ((d - DateTime.Now).TotalSeconds > 0)
						{
							starterPackString = cfg.starterPackDesc;
							// Example: 90 seconds left gives the description followed by
							// "00:01:30"; "hh" drops any whole days.
							starterPackCounter = $"{(string)starterPackString} " + ((TimeSpan)(d - DateTime.Now)).ToString("hh\\:mm\\:ss");
							// After a reset, this reloads the category with true once, on the
							// first tick of the new countdown.
							if (reactivated)
							{
								await ReloadCategory(true);
								reactivated = false;
							}
							await Task.Delay(1000);
						}
						starterPackCounter = null;
						starterPackString = null;

						await ReloadCategory(false);

						var nd = GetNextStarterPackDate();
						// Polls every five seconds rather than every second, since nothing is
						// displayed while waiting.
						while ((nd - DateTime.Now).TotalSeconds > 0)
							await Task.Delay(5000);

						ResetStarterPack();
						reactivated = true;
						await Task.Delay(1000);
					}
				}
			}
			catch
			{
			}
			// Reached when the Android and config check fails or an exception ends the loop, so no
			// stale counter stays visible.
			starterPackCounter = null;
			starterPackString = null;
		}
	}
}
