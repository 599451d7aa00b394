/*
 * Handles renaming and opening items on the marathon list page. A rename tap finds the stored
 * marathon with the tapped item's dateCreated, prompts for a title, saves the whole list and
 * updates the shown item. Selecting an item remembers it in _selectedItem and pushes a question
 * blocks page. When the page appears again, items are reloaded, and an item equal to the
 * remembered one is animated and scrolled into view.
 */
using Rg.Plugins.Popup.Extensions;
using teacher.module.Services;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using teacher.module.Models;
using System.Diagnostics;
using System;
using System.Linq;

using teacher.Views;

namespace teacher.module.Views
{
    // 마라톤
	public partial class MarathonListPage : BaseContentPage
	{
        async void OnRenameTapped(object sender, EventArgs args)
        {
            var view = (BindableObject)sender;
            var item = (ListItem)view.BindingContext;
            if (item is null) return;

            // Acts only when the tapped item is still in the page's items list.
            if (items.IndexOf(item) > -1)
            {
                try
                {
                    // 문제 집합 이름 변경
                    // 이름 변경
                    MarathonList marathonList = Prefs.GetMarathonList();
                    // Matched by dateCreated in the stored list. If the entry is no longer stored,
                    // nothing changes.
                    Marathon marathon = marathonList.list.FirstOrDefault(t => t.dateCreated == item.marathon.dateCreated);
                    if (marathon is not null)
                    {
                        string result = await DisplayPromptAsync("Change Title", "Ok, change title to...", placeholder: "", initialValue: marathon.name);
                        // A cancelled prompt returns null, so cancelling, an empty title or an
                        // unchanged title all leave storage untouched.
                        if (!string.IsNullOrEmpty(result) && result != marathon.name)
                        {
                            marathon.name = result;
                            // The renamed entry is an element of marathonList, so saving the whole
                            // list persists the new name.
                            Prefs.SetMarathonList(marathonList);
                            item.marName = result;
                            item.marathon = marathon;
                            OnPropertyChanged(nameof(items));
                        }
                    }

                }
                catch
                {
                    // 따로 처리하지 않는다.
                }

            }
        }

        ListItem _selectedItem = null;

        void OnItemSelected(object sender, SelectionChangedEventArgs args)
        {
            // Selection events are ignored while the page is not visible.
            if (!IsVisible) return;

            Debug.WriteLine("MarathonListPage OnItemSelected");
            if (((CollectionView)sender).SelectedItem is ListItem item)
            {
                OpenQuestionBlocks(item);
            }
        }

        async void OpenQuestionBlocks(ListItem it)
        {
            // Stored before the push so the next OnAppearing can find the item when the user
            // returns.
            _selectedItem = it;
            await Navigation.PushAsync(new QuestionBlocksPage(marathon: it.marathon));
        }

        async void ResumeLastBlockItem()
        {
            await LoadItems();
            
            if (_selectedItem is not null)
            {
                ListItem item = items.FirstOrDefault(i => _selectedItem == i);
                if (item is not null)
                {
                    _selectedItem = item;
                    _selectedItem.AnimateBack();

                    // A group index of -1 scrolls without targeting a group.
                    marathonCollectionView.ScrollTo(item, -1, ScrollToPosition.MakeVisible, animate: true);

                    _selectedItem = null;
                }
            }
            else
            {
                _selectedItem = null;
            }
        }
        protected override void OnAppearing() 
        {
            base.OnAppearing();

            // Not awaited, so OnAppearing returns before the items finish loading.
            ResumeLastBlockItem();
        }

      
    }
}
