/*
 * Builds and manages the checkbox list of a category selection page. On appearing, it reads the
 * configuration from the MockDataStore service and creates one row per item type. Each type row is
 * followed by rows for the categories whose mask that type's mask covers, and each of these points
 * back to its type row through owner. One handler toggles the removeDuplicates flag behind a
 * full-version check, and another rebuilds via CreateNew and navigates back. A static helper
 * strips similar questions from a list in place while showing progress.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using teacher.module.Models;
using teacher.module.Services;
using teacher.module.Views;
using teacher.Services;
using teacher.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.module.Views
{
	public partial class MarathonCategorySelectorPage : BaseContentPage
	{
		/// <summary>
		/// One selectable row. For category rows, owner is the type row it was created under. For
		/// type rows, owner stays null.
		/// </summary>
		public class CheckboxItem : teacher.ViewModels.BaseViewModel
		{
			bool _isCategory;
			string _categoryName;
			string _extraName;
			bool _isChecked;

			public CheckboxItem owner = null;
			public QuestionTypeMask mask;
			public string shortCategoryName;
			public bool isCategory { get => _isCategory; set { _isCategory = value; OnPropertyChanged("isCategory"); } }
			public string categoryName { get => _categoryName; set { _categoryName = value; OnPropertyChanged("categoryName"); } }
			public string extraName { get => _extraName; set { _extraName = value; OnPropertyChanged("extraName"); } }
			public bool isChecked { get => _isChecked; set { _isChecked = value; OnPropertyChanged("isChecked"); } }
			
			public CheckboxItem(BaseContentPage c) : base (c)
			{
				isChecked = false;
			}

			public CheckboxItem(string category, bool check, QuestionTypeMask msk, BaseContentPage c) : base (c)
			{
				categoryName = category;
				mask = msk;
				isChecked = check;
			}
		}

		static async Task removeDuplicatedQuestions(List<QuestionItem> all)
		{
			//удаляем дубликаты
			using (var progress = UserDialogs.Instance.Loading("Removing {V} duplicated questions", null, null, true, MaskType.Clear))
			{
				progress.Show();
				await Task.Yield();
				// Walks backwards so RemoveAt never shifts indices not yet visited. Removed items
				// leave the list, so the last remaining member of a similar group finds no match
				// and is kept.
				for (int i = all.Count - 1; i >= 0; i--)
				{
					QuestionItem it = all[i];
					if (all.Exists(x => x != it && x.similarTo(it)))
					{
						all.RemoveAt(i); //всегда оставляем одну копию вопроса
					}
					// With 100 items and i = 75 this shows 100 - 75 = 25%. Count shrinks as items
					// are removed, so the figure is approximate.
					progress.PercentComplete = 100 - (int)((float)i / (float)all.Count * 100f);
					progress.Title = string.Format("Removing {0}%", progress.PercentComplete);
					// Yields every 50 indices so the dialog can repaint.
					if (i % 50 == 0)
						await Task.Yield();
				}
				progress.Hide();
			}
		}

		async void webButton_Clicked(object sender, EventArgs e)
		{
			// The flag is only blocked for a non-full version when the feature is listed as paid.
			// Navigation errors are swallowed, and the handler returns without toggling.
			if (!Prefs.IsFullVersion()
				&& ProjectSettings.paidFeatures.Contains(PaidFeature.RemoveDuplicates))
			{
				bool result = await DisplayAlert("Information",
					"To use this function it is required to purchase a full version",
					"Purchase",
					"Cancel");
				if (result)
					try
					{
						// go to shop
						await Navigation.PushModalAsync(new NavigationPage(new UserPage()));
					} catch { }
				return;
			}
			removeDuplicates = !removeDuplicates;
		}

		async void resetButton_Clicked(object sender, EventArgs e)
		{
			await CreateNew();
			// Removes the page beneath this one and then pops this one, landing two levels back.
			if (Navigation.NavigationStack.Count > 2)
			{
				Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
				await Navigation.PopAsync();
			}
				
		}

		private async void ContentPage_Appearing(object sender, EventArgs e)
		{
			removeDuplicatesVisible = !DependencyService.Get<MockDataStore>().config.cfg.HasTag("no_change_selection");
			UserDialogs.Instance.ShowLoading("Loading...");

			await Task.Delay(250); //для анимации
			await Task.Yield();
			MockDataStore.ConfigurationItem cfg = DependencyService.Get<MockDataStore>().config;

			List<CheckboxItem> viewModels = new List<CheckboxItem>();
            foreach (TypeItem tp in cfg.cfg.itemTypes)
            {
				//добавляем категорию
				CheckboxItem item = new CheckboxItem(tp.name, false, (QuestionTypeMask)tp.mask, this);
				item.isCategory = true;
				viewModels.Add(item);

				bool multipleCategories = cfg.ItemTypeHasMultipleCategories((QuestionTypeMask)tp.mask);
				int subcategoryCount = 0;
				//добавляем подкатегории
				if (!cfg.cfg.HasTag("no_category_selection"))
				{
					foreach (QuestionCategory cat in cfg.categories)
					{
						if (((QuestionTypeMask)tp.mask).HasFlag(cat.mask))
						{
							viewModels.Add(new CheckboxItem(Prefs.useFullCategories ? cat.name : cat.shortName, false, cat.mask, this) { owner = item, extraName = multipleCategories ? cfg.ItemTypeToString(cat.mask) : null, shortCategoryName = cat.shortName });
							subcategoryCount++; //тольок категории
						}
					}
				}
				else
					item.isCategory = false; //иначе беда

				// A type with exactly one category loses its own row, so only the category row is
				// shown. Its owner still refers to the removed row.
				if (subcategoryCount == 1)
					viewModels.Remove(item); //если категория одна, то просто касаемся её
            }

			// A new collection plus a property notice lets the binding pick up the rebuilt list.
			items = new ObservableCollection<CheckboxItem>(viewModels);
			OnPropertyChanged("items");

			UserDialogs.Instance.HideLoading();
		}
	}
}
