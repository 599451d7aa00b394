/*
 * Acts as the app's flyout shell. A single shared instance is created on first access, opens the
 * landing page as soon as it is built, and then, on the main thread, shows patch notes and a
 * one-time terms message before raising the API manager's GDPR event. Menu ids are turned into new
 * detail pages by NavigateFromMenu, and two static actions can replace the exam and all-questions
 * targets.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using teacher.module.Extensions;
using teacher.module.Models;
using teacher.module.Services;
using teacher.module.Views;
using teacher.Services;
using teacher.Views;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace teacher.Views
{
	[DesignTimeVisible(false)]
	public partial class MainPage : FlyoutPage
	{
		/// <summary>
		/// When set, choosing the exam entry runs this action instead; the detail page is not
		/// replaced and the flyout stays as it is.
		/// </summary>
		public static Action examClickOverride;
		public static Action allQuestionsClickOverride;
		private static MainPage _mainPage;
		/// <summary>
		/// Built on first read and returned unchanged on every later read.
		/// </summary>
		public static MainPage mainPage
		{
			get
			{
				if (_mainPage == null)
				{
					_mainPage = new MainPage();
					return _mainPage;
				}
				else { return _mainPage; }
			}
		}
		/// <summary>
		/// Becomes true once Prefs reports a first start, so that check is skipped on later calls.
		/// </summary>
		private bool FirstStart = false;

		public MainPage()
		{
			// Popover lays the menu over the detail page instead of beside it.
			this.FlyoutLayoutBehavior = FlyoutLayoutBehavior.Popover;
			InitializeComponent();

			// Not awaited, because the method is async void; the constructor returns before the
			// landing page is assigned.
			StartNavigation();
		}
		private async void StartNavigation()
		{
			await NavigateFromMenu((int)MenuElementType.Landing);
			// The dialogs are popups over the main page, so they wait until this page has become it.
			Device.BeginInvokeOnMainThread(CheckFirstStartAndGDRP);
		}
		private async void CheckFirstStartAndGDRP()
		{

			if (!FirstStart && teacher.module.Services.Prefs.IsFirstStart())
			{
				FirstStart = true;
			}
			await CheckPatchNotes();
			// The flag is stored before the dialog is awaited, so the message is recorded as shown
			// even if the dialog never completes.
			if (!Prefs.GetTerms())
			{
				Prefs.SetTerms(true);
				await teacher.module.Views.MessagePage.Show("Баш, да?",
					"Данная программа предназначена для людей со 100-й группой допуска, а также тем, кто являются операторами-барабанщиками, в ходе выполнения ими задач по к. м. и о.р., согласно Приложению № 11, Должностной инструкции (Тайное) приказ № 0012 от 2020 по Министерству обороны РФ.\n\r Также программа предназначена для тех людей, которые любят страдать.\n\r пикча");
			}
			if (teacher.module.Services.ApiManager.GDPREvent != null)
			{
				teacher.module.Services.ApiManager.GDPREvent?.Invoke();
			}

		}
		public async Task CheckPatchNotes()
		{
			// The dialog appears only when Prefs accepts the current version. Its body is HTML
			// whose style block applies the literature font size and theme colours around the
			// stored patch notes.
			if (Prefs.GetAndSetPatchNotes(VersionTracking.CurrentVersion))
			{
				await teacher.module.Views.MessagePage.Show("Обновление до версии: " + VersionTracking.CurrentVersion,
						"<style>p{font-size:" + Prefs.literatureFontSize + ";color:" + HexColorExtensions.ToHex(UIExtensions.GetColor("TextHeaderColor")) +
						"}h2{color:" + HexColorExtensions.ToHex(UIExtensions.GetColor("SearchTextColor")) +
						";}h1{color:" + HexColorExtensions.ToHex(UIExtensions.GetColor("SearchTextColor")) +
						";font-size:" + Prefs.literatureFontSize + ";font-weight: 100;}li{font-family: sans-serif;font-size:" + Prefs.literatureFontSize +
						";}span{font-size:" + Prefs.literatureFontSize + ";}" +
						"</style><body>" +
						ProjectSettings.patchNotes + "</body>", null, false);
			}
		}

		public static ContentPage GetFilePage(PageItem item)
		{
			return new teacher.module.Views.WebPage(item);
		}

		/// <summary>
		/// Ids are matched against MenuElementType values and one PageEnum value. An unmatched id
		/// leaves nextPage null, so Detail is kept and the flyout stays open.
		/// </summary>
		public async Task NavigateFromMenu(int id)
		{
			NavigationPage nextPage = null;
			switch (id)
			{
				case (int)MenuElementType.DatabaseSelector:
					nextPage = new NavigationPage(new DbSelectorPage());
					break;
				case (int)MenuElementType.AllQuestions:
					if (allQuestionsClickOverride != null)
					{
						allQuestionsClickOverride.Invoke();
						return;
					}
					nextPage = new NavigationPage(new teacher.module.Views.LearnModeSelectorPage());
					break;
				case (int)MenuElementType.Regulations:
					nextPage = new NavigationPage(GetFilePage(DependencyService.Get<MockDataStore>().config.GetPage(DependencyService.Get<MockDataStore>().config.cfg.regulations)));

					break;
				case (int)MenuElementType.Activation:
					nextPage = new NavigationPage(new UserPage());
					break;
				case (int)MenuElementType.Settings:
					// Settings is pushed onto the current detail stack rather than replacing it,
					// and only if no SettingsPage is already there, so repeated taps do not stack
					// copies.
					IsPresented = false;
					if (Detail.Navigation.NavigationStack.FirstOrDefault(x => x.GetType() == typeof(SettingsPage)) == null)
					{
						Detail.Navigation.PushAsync(new SettingsPage());
					}
					return;
				case (int)MenuElementType.ExamSelector:
					if (examClickOverride != null)
					{
						examClickOverride.Invoke();
						return;
					}

					nextPage = new NavigationPage(new ExamSelectorPage());
					break;
				case (int)MenuElementType.Errors:
					nextPage = new NavigationPage(new ErrorsPage("Ваши ошибки", null, ErrorsPage.Mode.Errors));
					break;
				case (int)MenuElementType.Search:
					nextPage = new NavigationPage(new SearchPage());
					break;
				case (int)MenuElementType.Landing:
					nextPage = new NavigationPage(new LandingPage());
					break;
				case (int)MenuElementType.Favorite:
					// The favourites list is filtered once, when this entry is chosen, from the
					// config items that Prefs marks as favourite.
					nextPage = new NavigationPage(new ErrorsPage("Ваши избранные", DependencyService.Get<MockDataStore>().config.items.FindAll(x => Prefs.GetItemFavorite(x)), ErrorsPage.Mode.Favorites));
					break;
				case (int)PageEnum.marathonListPage:
					nextPage = new NavigationPage(new MarathonListPage());
					break;
			}
			if (nextPage is null) return;
			Detail = nextPage;
			if (Device.RuntimePlatform == Device.iOS) await Task.Delay(100);
			IsPresented = false;
		}
		/// <summary>
		/// Shows an already built page as the detail; null is ignored and the flyout is left open.
		/// </summary>
		public async Task NavigateFromMenu(Page page)
		{
			if (page == null) return;
			Detail = page;
			if (Device.RuntimePlatform == Device.iOS) await Task.Delay(100);
			IsPresented = false;

		}

	}

}
