/*
 * Defines the bindable view models for menu entries and their category groups, plus MenuPage
 * handlers that turn bookmarks, menu elements and links into registered menu entries or navigate
 * when tapped. Item and category properties raise change notifications through SetProperty or
 * OnPropertyChanged so bound views refresh, and items are held in each category's
 * ObservableCollection. The handlers navigate through rootPage and look pages up in the
 * MockDataStore config obtained from DependencyService.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using teacher.module.Models;
using teacher.ViewModels;
using teacher.module.Views;
using teacher.module.Extensions;
using teacher.Services;
using teacher.module.Services;

namespace teacher.Views
{
    public partial class MenuPage : BaseContentPage, INotifyPropertyChanged
    {
        /// <summary>
        /// Only scale, opacity, image, text and color raise change notifications; url, action,
        /// page, order and tag are plain fields, so changing them does not refresh bound views.
        /// </summary>
        public class CustomMenuItem : BaseViewModel
        {
            public string url;
            public Action action;
            public Page page;
            public int order = 0;
            public string tag;

            private float _scale = 1f;
            private float _opacity = 1f;
            private ImageSource _image;
            private string _text;
            /// <summary>
            /// Assigning colorName alone does not change color; it is resolved into color only when
            /// UpdateColor runs.
            /// </summary>
            public string colorName;
            private Color _color;

            public float scale
            {
                set
                {
                    SetProperty(ref _scale, value);
                }
                get
                {
                    return _scale;
                }
            }

            public float opacity
            {
                set
                {
                    SetProperty(ref _opacity, value);
                }
                get
                {
                    return _opacity;
                }
            }

            public ImageSource image
            {
                set
                {
                    SetProperty(ref _image, value);
                }
                get
                {
                    return _image;
                }
            }
            public string text
            {
                set
                {
                    SetProperty(ref _text, value);
                }
                get
                {
                    return _text;
                }
            }

            public Color color
            {
                set
                {
                    SetProperty(ref _color, value);
                }
                get
                {
                    return _color;
                }
            }

            /// <summary>
            /// The item drops to scale 0.98 and opacity 0.25, then each pass adds 0.05 opacity and
            /// 0.01 scale, with scale capped at 1 (0.99, then 1.00). Only passes that leave opacity
            /// below 0.5 wait 10 ms, so the rest of the fade runs without pausing.
            /// </summary>
            public async Task AnimateClick()
            {
                scale = 0.98f;
                opacity = 0.25f;
                while (opacity < 1)
                {
                    scale = Math.Min(1, scale + 0.01f);
                    opacity += 0.05f;
                    if (opacity < 0.5f)
                        await Task.Delay(10);
                }
                // Repeated float additions can overshoot 1, so both values are set to exactly 1 at
                // the end.
                opacity = 1;
                scale = 1;
            }

            public void UpdateColor()
            {
                // A null or empty colorName leaves the current color as it is.
                if (!String.IsNullOrEmpty(colorName))
                {
                    color = colorName.GetColor();
                }
            }

            public CustomMenuItem(BaseContentPage page) : base(page)
            {
            }
        }

        /// <summary>
        /// Groups CustomMenuItem entries under a heading; visibleInMenu starts as true in the
        /// constructor.
        /// </summary>
        public class CustomCategoryMenuItem : BaseViewModel
        {
            private string _text;
            private bool _visibleInMenu;
            private Action _action;
            public int order = 0;

            public string text
            {
                set
                {
                    SetProperty(ref _text, value);
                }
                get
                {
                    return _text;
                }
            }

            public bool visibleInMenu
            {
                set
                {
                    SetProperty(ref _visibleInMenu, value);
                }
                get
                {
                    return _visibleInMenu;
                }
            }

            public Action action
            {
                set
                {
                    SetProperty(ref _action, value);
                }
                get
                {
                    return _action;
                }
            }

            public ObservableCollection<CustomMenuItem> m_items { get; set; }

            /// <summary>
            /// Replacing the collection through this setter raises a change notification; assigning
            /// m_items directly does not.
            /// </summary>
            public ObservableCollection<CustomMenuItem> items
            {
                set
                {
                    m_items = value;
                    OnPropertyChanged();
                }
                get
                {
                    return m_items;
                }
            }

            public CustomCategoryMenuItem(BaseContentPage page) : base(page)
            {
                // The collection starts out empty rather than null, so items can be added right
                // after construction.
                m_items = new ObservableCollection<CustomMenuItem>();
                _visibleInMenu = true;
            }
        }

        void onLearning(Bookmark c)
        {
            // Only pinned bookmarks get a menu entry.
            if (c.pinned)
                RegisterCustomInfoPage(async () =>
                {
                    // Takes the first page whose id matches the bookmark's pageId, or null if
                    // there is none.
                    var page = DependencyService.Get<MockDataStore>().config.allPages.FirstOrDefault(y => y.id == c.pageId);
                    var webPage = new WebPage(page, null);
                    await rootPage.NavigateFromMenu(new NavigationPage(webPage));
                    // The bookmark position is applied only after the navigation has been awaited.
                    webPage.OpenBookmark(c.position);
                }, c.name, "category_learning", "learning", null, 0, 1, "category_learning");
        }

        /// <summary>
        /// The learn entry opens menu id 1, the learn mode selector or allQuestionsClickOverride.
        /// </summary>
        void StartLearning()
        {
            rootPage.NavigateFromMenu((int)MenuElementType.AllQuestions);
        }

		async void OnTapped_showLearningInMenu()
        {
			// The setting flips and the event is reported only when the user answers yes.
			if(await DisplayAlert("menu_show_learning", "menu_show_learning_hint", "dialog_yes", "dialog_no"))
            {
				Prefs.showLearningInMenu = !Prefs.showLearningInMenu;
                ApiManager.ReportEvent?.Invoke("show_learning_in_menu");
			}
        }

        void onMenuElement(MenuElement c)
        {
            // When the config has a page for the folder, the entry opens that file page directly;
            // otherwise it opens a LibraryPage with a folder tab and a bookmark tab.
            var t = DependencyService.Get<MockDataStore>().config.GetPage(c.folder);
            if (t != null)
                RegisterCustomInfoPage(() => rootPage.NavigateFromMenu(new NavigationPage(MainPage.GetFilePage(t))), c.name, c.category, c.getImage);
            else
                RegisterCustomInfoPage(() => rootPage.NavigateFromMenu(new NavigationPage(new LibraryPage() { Children = { new FolderPage(c.folder, c.name), new BookmarkPage() } })), c.name, c.category, c.getImage);
        }

        void onLink(MenuLink c)
        {
            // The link icon is loaded as an embedded resource from the assembly that contains
            // ImageResourceExtension.
            RegisterCustomLink(c.link, c.name, ImageSource.FromResource(L.ImagesPath + "link.png", typeof(ImageResourceExtension).GetTypeInfo().Assembly));
        }

        async void onResetProgress()
        {
            // Declining the dialog leaves all progress untouched.
            if (!await DisplayAlert("menu_restore_course", "menu_restore_course_description", "dialog_yes", "no"))
                return;

            // Prefs are cleared and awaited before the layout refresh and the navigation to
            // Landing.
            await Prefs.Clear();
            UpdateChildrenLayout();

            await rootPage.NavigateFromMenu((int)MenuElementType.Landing);
        }

        async void tapProject_Tapped(object sender, EventArgs e)
        {
            // Removes the highlight from the previously selected menu item before the tap
            // animation and the navigation to Activation.
            if (currentMenuItemBackground != null)
                currentMenuItemBackground.BackgroundColor = Color.Transparent;
            currentMenuItemBackground = null;
            await AnimateClick(sender as Layout);
            rootPage.NavigateFromMenu((int)MenuElementType.Activation);
        }
    }
}
