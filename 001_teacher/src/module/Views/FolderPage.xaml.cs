/*
 * Shows one folder of the data store's tree as a tappable list. The constructor looks up the
 * folder by path, fills an observable collection with its subfolders and then its pages, and binds
 * the page to itself. Tapping a file opens the page built for that item, and tapping a folder
 * pushes a new FolderPage one level deeper. The list's selection is then cleared after a short
 * delay.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using teacher.module.Models;
using teacher.module.Views;
using teacher.Views;
using teacher.Services;
using teacher.ViewModels;

namespace teacher.module.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FolderPage : BaseContentPage
    {
        /// <summary>
        /// Bound list; subfolders come before files because the constructor adds childs before
        /// pages.
        /// </summary>
        public ObservableCollection<Item> menuItems { get; private set; }

        string path;

        //-------------------------------------------------------------------- 
        public class Item : BaseViewModel
        {
            public string title { get; set; }
            /// <summary>
            /// For a folder this is the raw folder name, which is appended to the parent path; for
            /// a file it is the item's path and filename joined with a slash.
            /// </summary>
            public string path;
            public bool isFile { get; set; }

            /// <summary>
            /// Picks the file or folder icon from resources embedded in the assembly of
            /// ImageResourceExtension.
            /// </summary>
            public Xamarin.Forms.ImageSource image
            {
                get
                {
                    if (isFile == true)
                    {
                        return ImageSource.FromResource("teacher.Images.File_1_2_grey.svg.png", typeof(ImageResourceExtension).GetTypeInfo().Assembly);
                    }
                    else
                    {
                        return ImageSource.FromResource("teacher.Images.Folder_1_grey.svg.png", typeof(ImageResourceExtension).GetTypeInfo().Assembly);
                    }
                }
            }

            public Item(BaseContentPage content) : base(content)
            {
            }
        }

        //-------------------------------------------------------------------- 
        public FolderPage(string path, string title)
        {
            InitializeComponent();
            menuItems = new ObservableCollection<Item>();

            menuItems = new ObservableCollection<Item>();
            this.path = path;
            this.Title = title;

            // When no folder matches the path, the list stays empty.
            MockDataStore.TreeBrunch brunch = DependencyService.Get<MockDataStore>().config.GetFolder(path);
            if (brunch != null)
            {
                brunch.childs.ForEach(OnFolder);
                brunch.pages.ForEach(OnFile);
            }

            // Binding to itself lets the XAML bindings resolve menuItems on this page.
            this.BindingContext = this;

            ListViewMenu.ItemTapped += ListViewMenu_ItemTapped;
        }

        /// <summary>
        /// Drops a numeric prefix before the first dash: "03 - Algebra" gives "Algebra".
        /// "Algebra-Basics" and names without a dash come back unchanged.
        /// </summary>
        private string SplitNumberedTitle(string c)
        {
            var Index = c.IndexOf('-');
            int n;
            if (Index >= 0 && int.TryParse(c.Substring(0, Index), out n))
            {
                c = c.Remove(0, Index + 1).Trim();
            }
            return c;
        }

        //-------------------------------------------------------------------- 
        ~FolderPage()
        {
            ListViewMenu.ItemTapped -= ListViewMenu_ItemTapped;
        }

        //-------------------------------------------------------------------- 
        async void ListViewMenu_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var menuItem = ((Item)e.Item);

            if (menuItem.isFile == true)
            {
                Navigation.PushAsync(MainPage.GetFilePage(DependencyService.Get<MockDataStore>().config.GetPage(menuItem.path)));
            }
            else
            {
                // The child path joins this path and the raw folder name, for example "root/03 -
                // Algebra".
                Navigation.PushAsync(new FolderPage(this.path + @"/" + menuItem.path, menuItem.title));
            }

            await Task.Delay(200);
            ListViewMenu.SelectedItem = null;
        }

        //-------------------------------------------------------------------- 
        private void OnFolder(MockDataStore.TreeBrunch c)
        {
            // Only the displayed title loses the number prefix; path keeps the raw name so later
            // lookups still match.
            menuItems.Add(new Item(this) { title = SplitNumberedTitle(c.folder), path = c.folder, isFile = false });
        }

        //-------------------------------------------------------------------- 
        private void OnFile(PageItem c)
        {
            menuItems.Add(new Item(this) { title = c.shortName, path = c.path + @"/" + c.filename, isFile = true });
        }


        //======================================================================== 
        private void OnHomeTapped(object sender, EventArgs e)
        {
            MenuPage.rootPage.NavigateFromMenu((int)MenuElementType.Settings);
        }
    }
}
