/*
 * Builds the page's error list by reading the data store's items, keeping those Prefs reports
 * errors for, sorting them by error count from most to fewest and capping the list at 500. The
 * result replaces the page's list and raises a property-change notice; an exception before that
 * point is swallowed and leaves the old list in place.
 */
using Acr.UserDialogs;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using teacher.module.Models;
using teacher.module.Services;
using teacher.module.Views;
using teacher.Services;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.Views
{
    public partial class ErrorsPage : BaseContentPage
    {
        async Task LoadItems()
        {
            try
            {
                MockDataStore dataStore = DependencyService.Get<MockDataStore>();
                var items = new List<ListItem>();
                var dataItems = await dataStore.GetItemsAsync(true);
                foreach (var item in dataItems)
                {
                    var errors = Prefs.GetItemErrors(item);
                    // Items with zero errors are left out.
                    if (errors > 0)
                    {
                        items.Add(new ListItem(this)
                        {
                            dataItem = item,
                            title = dataStore.config.ItemTypeToString(item.itemType),
                            errors = $"{errors} errores",
                            hasRemoveButton = true,
                            order = errors
                        });
                    }
                }
                items.Sort(delegate (ListItem left, ListItem right)
                {
                    // Returns right minus left, so higher counts sort first: left 3 and right 7
                    // gives 4, placing 7 before 3. Ties may end up in any order.
                    return -left.order + right.order;
                });
                int maxErrorsToShow = 500;
                if (items.Count > maxErrorsToShow)
                {
                    // Runs after sorting, so the dropped items are those with the fewest errors.
                    // The alert is not awaited.
                    items.RemoveRange(maxErrorsToShow, items.Count - maxErrorsToShow);
                    _ = UserDialogs.Instance.AlertAsync("Se muestran los 500 errores principales. Los errores adicionales fueron eliminados.");
                }
                list = new System.Collections.ObjectModel.ObservableCollection<ListItem>(items);
                OnPropertyChanged(nameof(list));
            }
            catch (Exception)
            {
            }
        }
    }
}
