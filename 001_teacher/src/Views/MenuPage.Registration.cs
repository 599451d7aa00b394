/*
 * Builds the page's categorized menu and keeps related flags in step with configuration and
 * database state. RegisterCustomInfoPage finds or creates a category by its text, appends an item,
 * and replaces both the category and item collections with sorted copies before raising a property
 * change. OnConfigRead clears the items of the category titled L.AppName and re-adds them through
 * onLink. OpenRateUs falls back to OpenDevPage when opening the review page throws.
 */
using Acr.UserDialogs;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using teacher.Services;
using teacher.Views;
using teacher.module.Views;
using teacher.module.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using teacher.module;
using Newtonsoft.Json.Linq;
using teacher.module.Services;
using Plugin.StoreReview.Abstractions;
using Plugin.StoreReview;
using System.Runtime.CompilerServices;

namespace teacher.Views
{
    public partial class MenuPage : BaseContentPage, INotifyPropertyChanged
    {
        public void RegisterCustomInfoPage(
            ContentPage p, 
            string name, 
            string category,
            string img, 
            Color? color = null, 
            int order = 0, 
            int categoryOrder = 0, 
            string tag = null)
        {
            // colorName stays null when the caller passes a color; only the fallback path records
            // a name.
            string colorName = null;
            if (!color.HasValue)
            {
                colorName = L.Login_Color;
                color = colorName.GetColor();
            }
            // A null or empty category registers nothing, even though the color was already
            // resolved.
            if (string.IsNullOrEmpty(category))
                return;
            // Matching is by exact text, so a later call with the same category reuses it and its
            // categoryOrder argument has no effect.
            var cat = categoryItems.FirstOrDefault(x => x.text == category);
            if (cat == null)
            {
                cat = new CustomCategoryMenuItem(this)
                {
                    text = category,
                    order = categoryOrder
                };
                categoryItems.Add(cat);
            }
            // Sorts ascending by order, e.g. 2, 0, 1 becomes 0, 1, 2; List.Sort is not stable, so
            // equal orders may swap.
            var l = categoryItems.ToList();
            l.Sort((l, r) => (l.order - r.order));
            categoryItems = new ObservableCollection<CustomCategoryMenuItem>(l);

            // Zero means append: with three existing items the new one gets order 4.
            if (order == 0)
            {
                order = cat.items.Count + 1;
            }

            cat.items.Add(new CustomMenuItem(this)
            {
                tag = tag,
                text = name, 
                page = p, 
                color = color.Value,
                colorName = colorName,
                image = ImageSource.FromResource(L.ImagesPath + img, typeof(ImageResourceExtension).GetTypeInfo().Assembly),
                order = order
            });

            var i = cat.items.ToList();
            i.Sort((l, r) => (l.order - r.order));
            cat.items = new ObservableCollection<CustomMenuItem>(i);


            OnPropertyChanged();
        }

        protected void HandleDatabaseChanged()
        {
            MockDataStore dbHelper = DependencyService.Get<MockDataStore>();
            databaseLabel.Text = L.Calendar_Database + dbHelper.config.cfg.dbDescription;
            // Exam selection shows if the selector is enabled or any item type is checked by
            // default.
            showExam = dbHelper.config.cfg.showExamSelector || dbHelper.config.cfg.itemTypes.Exists(x => x.checkedByDefault);
        }

        void OnConfigRead(AppConfig c)
        {
            // Shown only when the config allows it and either rating is free or the full version
            // is active.
            rateUsVisible = c.showRateUs && (AppConfig.current.freeRateUs || Prefs.IsFullVersion());
            var menu = categoryItems.FirstOrDefault(x => x.text == L.AppName);
            if (menu != null)
            {
                // Clearing first keeps a repeated config read from duplicating links.
                menu.items.Clear();
            }
            c.menuLinks.ForEach(onLink);
            StarterPackCounter(c);
        }

        public static void OpenRateUs()
        {
            // iOS opens the market URL directly and never reaches the fallback below.
            if (Device.RuntimePlatform == Device.iOS)
            {
                MockDataStore.iosMarketURL.OpenURL();
                return;
            }
            try
            {
                // An exception from either branch lands in the catch, which opens the developer
                // page instead.
                if (CrossStoreReview.IsSupported)
                {
                    CrossStoreReview.Current.OpenStoreReviewPage(AppInfo.PackageName);
                }
                else
                {
                    MockDataStore.androidMarketURL.OpenURL();
                }
            }
            catch
            {
                OpenDevPage();
            }
            
        }

        public static void OpenDevPage()
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                "<<<iOS store url for developer>>>".OpenURL();
                return;
            }

            "<<<Android store url for developer>>>>".OpenURL();
        }

        void OnDeleteCategory(object sender, EventArgs e)
        {
            // The cast throws if the sender is not a BindableObject with a CustomCategoryMenuItem
            // context.
            var c = ((CustomCategoryMenuItem)((BindableObject)sender).BindingContext);
            c.action?.Invoke();
        }
    }
}
