/*
 * Shows a fixed two-entry list and, on a tap, pushes the page built by that entry onto the
 * navigation stack.
 */
using System;
using System.Collections.Generic;
using teacher.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.module.Views
{
    /// <summary>
    /// Chooses how to learn: the questions by type and topic, or a marathon over chosen
    /// categories.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LearnModeSelectorPage : BaseContentPage
    {
        public class Item
        {
            public string title { get; set; }
            public string description { get; set; }
            /// <summary>
            /// A factory rather than a page instance, so each tap builds a new page and no page
            /// exists until one is chosen.
            /// </summary>
            public Func<Page> page;
        }

        public List<Item> items { get; set; }

        public LearnModeSelectorPage()
        {
            InitializeComponent();
            // The list is fixed at construction and is not refreshed later.
            items = new List<Item>
            {
                new Item { title = "Вопросы по темам", description = "Тип вопросов, тема, блоки вопросов", page = () => new CategorySelectorPage() },
                new Item { title = "Марафоны", description = "Все вопросы выбранных категорий подряд", page = () => new MarathonListPage() },
            };
            BindingContext = this;
        }

        private async void HandleItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Clearing the selection first lets the same entry be tapped again after returning.
            listView.SelectedItem = null;
            // PushAsync keeps this page on the stack, so back navigation returns here.
            await Navigation.PushAsync(((Item)e.Item).page());
        }
    }
}
