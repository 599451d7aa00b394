/*
 * Builds the app's side menu as an ordered collection of category groups, each holding ordered
 * menu items, and exposes it with several visibility flags for XAML binding. The constructor
 * subscribes to config and Prefs events and runs the handlers once to set the initial state. It
 * then fills the menu through ReloadMenuItems and raises onStart so outside code can add entries.
 * Every entry goes through a RegisterCustomInfoPage overload, which finds or creates the category
 * by its text, re-sorts categories and items by order, and raises a change for categoryItems.
 * Bookmark entries carry a tag and are rebuilt whenever bookmarks change.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using teacher.module.Extensions;
using teacher.module.Models;
using teacher.module.ViewModels;
using teacher.module.Services;
using teacher.Services;
using teacher.module.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using System.Collections.ObjectModel;
using Xamarin.Essentials;
using Rg.Plugins.Popup.Services;

namespace teacher.Views
{
    [DesignTimeVisible(false)]
    public partial class MenuPage : BaseContentPage, INotifyPropertyChanged
    {
        /// <summary>
        /// Category text for the learning group; Prefs_onLearningInMenuChanged matches on it to
        /// find that group, so every item registered with it lands in the same category.
        /// </summary>
        public const string learningMenu = "Обучение";
        /// <summary>
        /// Category that RegisterCustomLink puts every link into.
        /// </summary>
        public const string linksMenu = "Ссылки";
        /// <summary>
        /// Raised at the end of the constructor, after the built-in entries exist, so subscribers
        /// can register more entries on this instance.
        /// </summary>
        public static event Action<MenuPage> onStart;

        /// <summary>
        /// Null when the main page is not a MainPage; the navigation lambdas below dereference it
        /// only when an item is tapped.
        /// </summary>
        public static MainPage rootPage => Application.Current.MainPage as MainPage;

        ObservableCollection<CustomCategoryMenuItem> _categoryItems;

        StackLayout menuLayout;

        /// <summary>
        /// The setter raises no change notification; the register methods replace the collection
        /// and then raise OnPropertyChanged themselves.
        /// </summary>
        public ObservableCollection<CustomCategoryMenuItem> categoryItems
        {
            get => _categoryItems;
            set => _categoryItems = value;
        }

        public bool rateUsVisible
        {
            get => _rateUsVisible;
            set
            {
                _rateUsVisible = value;
                OnPropertyChanged("rateUsVisible");
            }
        } bool _rateUsVisible = false;

        public bool showExam
        {
            get => _showExam;
            set
            {
                _showExam = value;
                OnPropertyChanged("showExam");
            }
        } bool _showExam = false;

        public bool isFree
        {
            get => _isFree;
            set
            {
                _isFree = value;
                OnPropertyChanged("isFree");
            }
        } bool _isFree = false;

        public bool hasSeveralDatabases
        {
            get => _hasSeveralDatabases;
            set
            {
                _hasSeveralDatabases = value;
                OnPropertyChanged("hasSeveralDatabases");
            }
        } bool _hasSeveralDatabases = false;



        public string starterPackString
        {
            get
            {
                return _starterPackString;
            }
            set
            {
                _starterPackString = value;
                OnPropertyChanged("starterPackString");
            }
        } string _starterPackString;

        public string starterPackCounter
        {
            get
            {
                return _starterPackCounter;
            }
            set
            {
                _starterPackCounter = value;
                OnPropertyChanged(nameof(starterPackCounter));
            }
        } string _starterPackCounter;

        public MenuPage()
        {
            categoryItems = new ObservableCollection<CustomCategoryMenuItem>();

            InitializeComponent();

            starterPackNameLabel.Text = ProjectSettings.menuBuyCategory;
            starterPackBuyLabel.Text = ProjectSettings.menuBuyButton;
            titleLabel.Text = ProjectSettings.menuAppName;

            // rateUsVisible is reset from the same check each time the session changes.
            rateUsVisible = Prefs.IsFullVersion();

            AppConfig.onChanged -= OnConfigRead;
            AppConfig.onChanged += OnConfigRead;

            Prefs.onDatabaseChanged -= HandleDatabaseChanged;
            Prefs.onDatabaseChanged += HandleDatabaseChanged;

            Prefs.onLearningInMenuChanged += Prefs_onLearningInMenuChanged;

            Prefs.onSessionChanged -= Prefs_onSessionChanged;
            Prefs.onSessionChanged += Prefs_onSessionChanged;



            Prefs.onColorThemeChanged -= Prefs_onColorThemeChanged;
            Prefs.onColorThemeChanged += Prefs_onColorThemeChanged;

            Prefs.onBookmarksChanged -= Prefs_onBookmarksChanged;
            Prefs.onBookmarksChanged += Prefs_onBookmarksChanged;

            // The handlers are called directly so the flags and menu reflect current state before
            // any event fires.
            Prefs_onSessionChanged(Prefs.GetSession());

            categoryItems.Clear();

            HandleDatabaseChanged();

            OnConfigRead(AppConfig.current);

            // Must run before Prefs_onLearningInMenuChanged below, which only acts once the
            // learning category has been registered.
            ReloadMenuItems();

            onStart?.Invoke(this);


            Prefs_onLearningInMenuChanged();



            // True only when the data store holds more than one config, e.g. 2 configs gives true,
            // 1 gives false.
            hasSeveralDatabases = DependencyService.Get<MockDataStore>().configList.Count > 1;


            // Set last, so bindings read the values computed above.
            BindingContext = this;
        }

        void Prefs_onColorThemeChanged()
        {
            // Walks every item in every category so each one recomputes its color.
            this.categoryItems.ForEach(c => c.items.ForEach(x => x.UpdateColor()));
        }

        /// <summary>
        /// Rebuilds the bookmark entries: old ones are found by tag and removed, then a fresh entry
        /// per bookmark is added through onLearning.
        /// </summary>
        void Prefs_onBookmarksChanged()
        {
            this.categoryItems.ForEach(x =>
            {
                // Iterates backwards so RemoveAt does not shift indices that are still to be
                // visited.
                for (int i = x.items.Count - 1; i >= 0; i--)
                {
                    if (x.items[i].tag == BookmarkService.bookmarksTag)
                    {
                        x.items.RemoveAt(i);
                    }
                }
            });

            // Drops any category left with no items, not only ones that held bookmarks.
            for (int i = categoryItems.Count - 1; i >= 0; i--)
            {
                if (categoryItems[i].items.Count == 0) categoryItems.RemoveAt(i);
            }

            var list = Prefs.GetBookmarks();
            list.list.ForEach(onLearning);
        }

        void Prefs_onLearningInMenuChanged()
        {
            // If the learning category does not exist, nothing changes.
            var learningGV = this.categoryItems.FirstOrDefault(x => x.text == learningMenu);
            if (learningGV != null)
            {
                // Shown only when the preference is on and the current config has at least one
                // item.
                learningGV.visibleInMenu = Prefs.showLearningInMenu && DependencyService.Get<MockDataStore>().config.items.Count > 0;
                learningGV.action = OnTapped_showLearningInMenu;
            }
        }

        /// <summary>
        /// Detaches the config, database, learning-menu and bookmark handlers from the static
        /// events that still reference this page.
        /// </summary>
        ~MenuPage()
        {
            AppConfig.onChanged -= OnConfigRead;
            Prefs.onDatabaseChanged -= HandleDatabaseChanged;
            Prefs.onLearningInMenuChanged -= Prefs_onLearningInMenuChanged;
            Prefs.onBookmarksChanged -= Prefs_onBookmarksChanged;
        }

        /// <summary>
        /// Bookmarks go in first, then the fixed entries with explicit orders, then entries from
        /// the config.
        /// </summary>
        private void ReloadMenuItems()
        {
            Prefs_onBookmarksChanged();

            RegisterCustomInfoPage(() =>
            {
                rootPage.NavigateFromMenu((int)MenuItemType.Councils);
            }, ProjectSettings.bookmarksName, learningMenu, "bmark.png", null, 1, 2);
            RegisterCustomInfoPage(() =>
            {
                rootPage.NavigateFromMenu((int)MenuItemType.Exercises);
            }, ProjectSettings.notesName, learningMenu, "notes.png", null, 2, 2);
            RegisterCustomInfoPage(() =>
            {
                rootPage.NavigateFromMenu((int)MenuItemType.QA);
            }, ProjectSettings.qaName, learningMenu, "qa.png", null, 4, 2);
            RegisterCustomInfoPage(() =>
            {
                rootPage.NavigateFromMenu((int)MenuItemType.Streaks);
            }, ProjectSettings.streaksName, learningMenu, "streak.png", null, 3, 2);
            RegisterCustomInfoPage(() =>
            {
                rootPage.NavigateFromMenu((int)MenuItemType.Vocab);
            }, ProjectSettings.vocabName, learningMenu, "vocabulary_.png", null, 5, 2);
            RegisterCustomInfoPage(() =>
            {
                rootPage.NavigateFromMenu((int)MenuItemType.My);
            }, ProjectSettings.menuProfile, learningMenu, "person.png", null, 6, 2);

            RegisterCustomInfoPage(StartLearning, ProjectSettings.menuLearn, learningMenu, "myloader.png", ProjectSettings.MenuCategoryGradient, 7, 2);
            // The learning category already exists by now, so the category order 5 passed here is
            // ignored and the group keeps order 2. Order 0 makes this item take the current item
            // count plus one.
            RegisterCustomInfoPage(() =>
            {
                rootPage.NavigateFromMenu((int)MenuItemType.Learning);
            }, ProjectSettings.menuLearn, learningMenu, "loader.gif", null, 0, 5);

            // The rate entry needs either free rating or the full version, and also showRateUs in
            // the config.
            if (AppConfig.current.freeRateUs || Prefs.IsFullVersion())
            {
                if (AppConfig.current.showRateUs)
                    RegisterCustomInfoPage(() =>
                    {
                        // Rate-us is disabled before the page opens, and the event is reported
                        // after it.
                        Prefs.DisableRateUs();
                        OpenRateUs();
                        ApiManager.ReportEvent?.Invoke("rateus");
                    }, ProjectSettings.menuReviews, CustomInfoPage.reviewCategory, "rateus.png", null, 1, 5); //Отзывы
            }

            RegisterCustomInfoPage(() =>
            {
                ClientExtensions.OpenContactsUs();
            }, ProjectSettings.menuAboutApp, CustomInfoPage.reviewCategory, "about.png", null, 2, 5); //О приложении


            RegisterCustomInfoPage(new Action(() =>
            {
                OpenDevPage();
            }), ProjectSettings.menuDev, CustomInfoPage.reviewCategory, "dev.png", null, 5, 5);




            // Config-defined entries are added last, each through onMenuElement.
            DependencyService.Get<MockDataStore>().config.cfg.menuItems.ForEach(onMenuElement);
        }

        /// <summary>
        /// Adds an entry to the links category with order 0, so it is appended after the existing
        /// links.
        /// </summary>
        public void RegisterCustomLink(string url, string name, ImageSource img)
        {
            RegisterCustomInfoPage(async () =>
            {
                await System.Threading.Tasks.Task.Delay(200);
                // The Uri is built only when the entry runs, so a malformed url throws
                // UriFormatException at tap time, not at registration.
                await Launcher.OpenAsync(new Uri(url));
            }, name, linksMenu, img, null, 0, 3);
        }

        /// <summary>
        /// isFree is true when the session string is null or empty.
        /// </summary>
        void Prefs_onSessionChanged(string arg1)
        {
            this.rateUsVisible = teacher.module.Services.Prefs.IsFullVersion();


            isFree = string.IsNullOrEmpty(arg1);
        }

        /// <summary>
        /// Overload that stores a page to open. Categories and items are re-sorted into new
        /// ObservableCollection instances on every call, so a reference held to an old collection
        /// misses later additions. The final notification makes bindings reread categoryItems.
        /// List.Sort is unstable, so items with equal order may end up in any relative order.
        /// </summary>
        public void RegisterCustomInfoPage(Page p, string name, string category, ImageSource img, Color? color = null, int order = 0, int categoryOrder = 0, string tag = null)
        {
            // colorName is set only when the default color is used and stays null when a color is
            // passed in.
            string colorName = null;
            if (!color.HasValue)
            {
                colorName = "#275bc4";
                color = colorName.GetColor();
            }

            // An empty or null category drops the entry without registering anything.
            if (string.IsNullOrEmpty(category)) return;

            var menuItem = categoryItems.FirstOrDefault(x => x.text == category);
            if (menuItem == null)
            {
                // categoryOrder is applied only here, when the category is first created.
                menuItem = new CustomCategoryMenuItem(this) { text = category, order = categoryOrder };
                categoryItems.Add(menuItem);
            }

            var list = categoryItems.ToList();
            list.Sort((l, r) => l.order - r.order);
            categoryItems = new ObservableCollection<CustomCategoryMenuItem>(list);

            // Order 0 means append, e.g. a category holding 3 items gives the new one order 4.
            if (order == 0) order = menuItem.items.Count + 1;

            menuItem.items.Add(new CustomMenuItem(this) { text = name, color = color.Value, colorName = colorName, page = p, image = img, order = order, tag = tag });
            var listItem = menuItem.items.ToList();
            listItem.Sort((l, r) => l.order - r.order);
            menuItem.items = new ObservableCollection<CustomMenuItem>(listItem);


            OnPropertyChanged(nameof(categoryItems));

        }

        /// <summary>
        /// Same steps as the page overload, but the item stores an action to run on tap.
        /// </summary>
        public void RegisterCustomInfoPage(Action p, string name, string category, ImageSource img, Color? color = null, int order = 0, int categoryOrder = 0, string tag = null)
        {
            string colorName = null;
            if (!color.HasValue)
            {
                colorName = "#275bc4";
                color = colorName.GetColor();
            }

            if (string.IsNullOrEmpty(category)) return;

            var menuItem = categoryItems.FirstOrDefault(x => x.text == category);
            if (menuItem == null)
            {
                menuItem = new CustomCategoryMenuItem(this) { text = category, order = categoryOrder };
                categoryItems.Add(menuItem);
            }

            var list = categoryItems.ToList();
            list.Sort((l, r) => l.order - r.order);
            categoryItems = new ObservableCollection<CustomCategoryMenuItem>(list);

            if (order == 0) order = menuItem.items.Count + 1;


            menuItem.items.Add(new CustomMenuItem(this) { text = name, color = color.Value, colorName = colorName, action = p, image = img, order = order, tag = tag });
            var listItem = menuItem.items.ToList();
            listItem.Sort((l, r) => l.order - r.order);
            menuItem.items = new ObservableCollection<CustomMenuItem>(listItem);

            OnPropertyChanged(nameof(categoryItems));

        }

        /// <summary>
        /// Same steps, but img is the name of an embedded resource. It is prefixed with
        /// "MyTeacher." and loaded from the assembly holding ImageResourceExtension, so "notes.png"
        /// is looked up as "MyTeacher.notes.png".
        /// </summary>
        public void RegisterCustomInfoPage(Action p, string name, string category, string img, Color? color = null, int order = 0, int categoryOrder = 0, string tag = null)
        {
            string colorName = null;
            if (!color.HasValue)
            {
                colorName = "#275bc4";
                color = colorName.GetColor();
            }
            if (string.IsNullOrEmpty(category)) return;

            var menuItem = categoryItems.FirstOrDefault(x => x.text == category);
            if (menuItem == null)
            {
                menuItem = new CustomCategoryMenuItem(this) { text = category, order = categoryOrder };
                categoryItems.Add(menuItem);
            }

            var list = categoryItems.ToList();
            list.Sort((l, r) => l.order - r.order);
            categoryItems = new ObservableCollection<CustomCategoryMenuItem>(list);

            if (order == 0) order = menuItem.items.Count + 1;

            menuItem.items.Add(new CustomMenuItem(this) { tag = tag, text = name, color = color.Value, colorName = colorName, action = p, image = ImageSource.FromResource("MyTeacher." + img, System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(ImageResourceExtension)).Assembly), order = order });

            var listItem = menuItem.items.ToList();
            listItem.Sort((l, r) => l.order - r.order);
            menuItem.items = new ObservableCollection<CustomMenuItem>(listItem);

            OnPropertyChanged(nameof(categoryItems));

        }
    }
}
