/*
 * Builds the category picker's view tree in code: a title bar, a search entry, a sort toggle, a
 * category list drawn by CategoryItemTemplate, and a select button.
 */
using Teacher.Mobile.Interfaces.Extensions;
using Xamarin.CommunityToolkit.Converters;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.module.Views {

    public partial class MarathonCategorySelectorPage : BaseContentPage {

        private void InitializeComponent() {
            var nameScope = Xamarin.Forms.Internals.NameScope.GetNameScope(this);
            if (nameScope == null) {
                nameScope = new Xamarin.Forms.Internals.NameScope();
            }
            Xamarin.Forms.Internals.NameScope.SetNameScope(this, nameScope);

            var searchEntry = new Entry();
            nameScope.RegisterName("titleEntry", searchEntry);
            if (searchEntry.StyleId == null) {
                searchEntry.StyleId = "titleEntry";
            }
            this.titleEntry = searchEntry;

            Title = "Выбрать категорию";
            Style = FindStyle("BackgroundPageStyle");

            // Title bar
            var titleLabel = new Label();
            titleLabel.SetBinding(Label.TextProperty, "Title");
            titleLabel.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("Medium");
            titleLabel.Style = FindStyle("DefaultLabel");
            titleLabel.VerticalTextAlignment = TextAlignment.Center;
            titleLabel.HorizontalTextAlignment = TextAlignment.Center;
            titleLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
            titleLabel.VerticalOptions = LayoutOptions.Center;
            titleLabel.MaxLines = 2;
            titleLabel.LineBreakMode = LineBreakMode.TailTruncation;

            var titleTextStack = new StackLayout {
                Spacing = 10D,
                Margin = new Thickness(0D),
                Padding = new Thickness(0D, 0D, 10D, 0D),
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            titleTextStack.Children.Add(titleLabel);

            var searchImage = new Image {
                Source = LoadImage("Search"),
                HeightRequest = 32D,
                WidthRequest = 32D
            };
            searchImage.SetValue(TouchEffect.PressedScaleProperty, 0.9D);
            var searchTap = new TapGestureRecognizer();
            searchTap.Tapped += btnClearTextbox_Tappbed;
            searchImage.GestureRecognizers.Add(searchTap);

            var searchButtonStack = new StackLayout {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                Spacing = 10D,
                Margin = new Thickness(0D),
                Padding = new Thickness(0D)
            };
            searchButtonStack.Children.Add(searchImage);

            var titleView = new StackLayout {
                Spacing = 10D,
                Margin = new Thickness(0D),
                Padding = new Thickness(0D, 0D, 10D, 0D),
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            titleView.Children.Add(titleTextStack);
            titleView.Children.Add(searchButtonStack);
            NavigationPage.SetTitleView(this, titleView);

            // Page content
            var pageStack = new StackLayout {
                Padding = new Thickness(0D),
                Margin = new Thickness(0D),
                Spacing = 0D,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var contentStack = new StackLayout {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0D),
                Margin = new Thickness(0D),
                Spacing = 0D
            };

            searchEntry.SetBinding(Entry.FontSizeProperty, "MarathonCategorySearchAttribute");
            searchEntry.Placeholder = "Поиск";
            searchEntry.Margin = new Thickness(10D);
            searchEntry.Style = FindStyle("DefaultEntry");
            contentStack.Children.Add(searchEntry);

            // Sort switch
            var sortFrame = new Frame();
            sortFrame.SetBinding(VisualElement.IsVisibleProperty, "IsListNamesEmpty");
            sortFrame.VerticalOptions = LayoutOptions.Start;
            sortFrame.Padding = new Thickness(10D);
            sortFrame.Margin = new Thickness(5D);
            sortFrame.Style = FindStyle("DefaultFrame");
            sortFrame.HorizontalOptions = LayoutOptions.FillAndExpand;

            var sortGrid = new Grid {
                ColumnSpacing = 10D,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0D),
                Padding = new Thickness(0D)
            };
            sortGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            sortGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            sortGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            var sortTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            sortTap.Tapped += MarathonCategory_SelectedButton;
            sortGrid.GestureRecognizers.Add(sortTap);

            var sortByNameImage = new Image();
            Grid.SetColumn(sortByNameImage, 0);
            sortByNameImage.Style = FindStyle("DefaultImageStyle");
            sortByNameImage.SetBinding(VisualElement.IsVisibleProperty, "MarathonSortTypeAttribute");
            sortByNameImage.Source = LoadImage("Sort");
            sortByNameImage.HeightRequest = 20D;
            sortByNameImage.WidthRequest = 20D;
            sortByNameImage.HorizontalOptions = LayoutOptions.Center;
            sortByNameImage.VerticalOptions = LayoutOptions.Center;
            sortGrid.Children.Add(sortByNameImage);

            var sortByDateImage = new Image();
            Grid.SetColumn(sortByDateImage, 0);
            sortByDateImage.Style = FindStyle("DefaultImageStyle");
            sortByDateImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("MarathonSortTypeAttribute", converter: new InvertedBoolConverter()));
            sortByDateImage.Source = LoadImage("SortDate");
            sortByDateImage.HeightRequest = 20D;
            sortByDateImage.WidthRequest = 20D;
            sortByDateImage.HorizontalOptions = LayoutOptions.Center;
            sortByDateImage.VerticalOptions = LayoutOptions.Center;
            sortGrid.Children.Add(sortByDateImage);

            var sortTextStack = new StackLayout {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0D),
                Margin = new Thickness(0D),
                Spacing = 0D
            };
            Grid.SetColumn(sortTextStack, 1);

            var sortByNameLabel = new Label();
            sortByNameLabel.Text = "Сортировка по алфавиту";
            sortByNameLabel.Style = FindStyle("SortNameLabel");
            sortByNameLabel.VerticalTextAlignment = TextAlignment.Start;
            sortByNameLabel.SetBinding(Label.FontSizeProperty, "MarathonCategorySearchAttribute");
            sortByNameLabel.Padding = new Thickness(0D);
            sortByNameLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
            sortByNameLabel.VerticalOptions = LayoutOptions.FillAndExpand;
            sortTextStack.Children.Add(sortByNameLabel);

            var sortByDateLabel = new Label();
            sortByDateLabel.Text = "Сортировка по дате";
            sortByDateLabel.Style = FindStyle("SortDateLabel");
            sortByDateLabel.VerticalTextAlignment = TextAlignment.Start;
            sortByDateLabel.VerticalOptions = LayoutOptions.FillAndExpand;
            sortByDateLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
            sortByDateLabel.SetBinding(Label.FontSizeProperty, "MarathonCategorySortNameAttribute");
            sortTextStack.Children.Add(sortByDateLabel);

            sortGrid.Children.Add(sortTextStack);
            sortFrame.Content = sortGrid;
            contentStack.Children.Add(sortFrame);

            // Category list
            var listFrame = new Frame {
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(10D),
                Margin = new Thickness(5D)
            };
            listFrame.Style = FindStyle("DefaultFrame");
            listFrame.HorizontalOptions = LayoutOptions.FillAndExpand;

            var listStack = new StackLayout {
                Padding = new Thickness(0D),
                Margin = new Thickness(0D),
                Spacing = 0D
            };
            listStack.Style = FindStyle("ListStackStyle");
            listStack.HorizontalOptions = LayoutOptions.FillAndExpand;

            var categoryList = new CollectionView();
            categoryList.SetBinding(ItemsView.ItemsSourceProperty, "MarathonCategories");
            categoryList.HorizontalOptions = LayoutOptions.FillAndExpand;
            categoryList.VerticalOptions = LayoutOptions.StartAndExpand;
            categoryList.Margin = new Thickness(0D);

            var templateLoader = new CategoryItemTemplate();
            var itemTemplate = new DataTemplate(templateLoader.LoadDataTemplate);
            templateLoader.parentValues = new object[] {
                itemTemplate,
                categoryList,
                listStack,
                listFrame,
                contentStack,
                pageStack,
                this
            };
            templateLoader.root = this;
            categoryList.ItemTemplate = itemTemplate;

            listStack.Children.Add(categoryList);
            listFrame.Content = listStack;
            contentStack.Children.Add(listFrame);
            pageStack.Children.Add(contentStack);

            // Confirm button
            var bottomStack = new StackLayout();
            bottomStack.Style = FindStyle("BottomPanelStyle");
            bottomStack.Margin = new Thickness(0D);
            bottomStack.Padding = new Thickness(0D);
            bottomStack.VerticalOptions = LayoutOptions.End;
            bottomStack.HorizontalOptions = LayoutOptions.FillAndExpand;

            var selectFrame = new Frame {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(20D),
                Padding = new Thickness(15D)
            };
            selectFrame.Style = FindStyle("ButtonFrame");
            selectFrame.HasShadow = Device.RuntimePlatform == Device.Android;
            var selectTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            selectTap.Tapped += btnSelect_Tapped;
            selectFrame.GestureRecognizers.Add(selectTap);

            var selectLabel = new Label {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0D),
                Padding = new Thickness(0D)
            };
            selectLabel.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("Medium");
            selectLabel.HorizontalTextAlignment = TextAlignment.Center;
            selectLabel.VerticalTextAlignment = TextAlignment.Center;
            selectLabel.Style = FindStyle("DefaultLabel");
            selectLabel.Text = "Выбрать";

            selectFrame.Content = selectLabel;
            bottomStack.Children.Add(selectFrame);
            pageStack.Children.Add(bottomStack);

            Content = pageStack;
        }

        /// <summary>
        /// Resolves an image name through ImageResourceExtension without a service provider.
        /// </summary>
        private static ImageSource LoadImage(string name) {
            var extension = new ImageResourceExtension { Source = name };
            return (ImageSource)((IMarkupExtension)extension).ProvideValue(null);
        }
    }
}
