using teacher.module.Extensions;
using teacher.module.Models;
using teacher.module.Views;
using teacher.Services;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
using System;
using Acr.UserDialogs;

namespace teacher.Views
{
    public partial class WeaponExamSelectorPage : BaseContentPage
    {
#if BLANK_GENERATED_LAYOUT
        // Blanked generated layout, kept out of the build: WeaponExamSelectorPage.xaml replaces it.
        private void InitializeComponent()
        {
            Style FindStyle(string key) => (Style)Application.Current.Resources[key];
            double ParseFontSize(string value) => (double)new FontSizeConverter().ConvertFromInvariantString(value);
            TextAlignment ParseAlignment(string value) => (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString(value);
            GridLength ParseGridLength(string value) => (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString(value);
            ImageSource LoadImage(string source) => (ImageSource)new ImageResourceExtension { Source = source }.ProvideValue(null);

            Title = "";
            Style = FindStyle("");

            // Header shown in the navigation bar
            var titleStack = new StackLayout
            {
                Spacing = 10,
                Margin = new Thickness(0),
                Padding = new Thickness(0, 0, 10, 0),
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            var titleTextStack = new StackLayout
            {
                Spacing = 10,
                Margin = new Thickness(0),
                Padding = new Thickness(0, 0, 10, 0),
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            var titleLabel = new Label();
            titleLabel.SetBinding(Label.TextProperty, new Binding { Path = "" });
            titleLabel.FontSize = ParseFontSize("");
            titleLabel.Style = FindStyle("");
            titleLabel.VerticalTextAlignment = ParseAlignment("");
            titleLabel.HorizontalTextAlignment = ParseAlignment("");
            titleLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
            titleLabel.VerticalOptions = LayoutOptions.Center;
            titleLabel.MaxLines = 2;
            titleLabel.LineBreakMode = LineBreakMode.TailTruncation;
            titleTextStack.Children.Add(titleLabel);
            titleStack.Children.Add(titleTextStack);

            var toolbarStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                Spacing = 10,
                Margin = new Thickness(0),
                Padding = new Thickness(0)
            };
            var settingsImage = new Image { Source = LoadImage("") };
            TouchEffect.SetPressedScale(settingsImage, 0.9);
            settingsImage.HeightRequest = 32;
            settingsImage.WidthRequest = 32;
            var settingsTap = new TapGestureRecognizer();
            settingsTap.Tapped += HandleSettingsToolbar;
            settingsImage.GestureRecognizers.Add(settingsTap);
            toolbarStack.Children.Add(settingsImage);
            titleStack.Children.Add(toolbarStack);
            NavigationPage.SetTitleView(this, titleStack);

            // Page content
            var scrollView = new ScrollView
            {
                Orientation = ScrollOrientation.Vertical,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0),
                Margin = new Thickness(0)
            };
            var content = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0),
                Margin = new Thickness(0),
                Spacing = 0
            };

            var headingLabel = new Label();
            headingLabel.FontAttributes = (FontAttributes)new FontAttributesConverter().ConvertFromInvariantString("");
            headingLabel.Style = FindStyle("");
            headingLabel.HorizontalTextAlignment = ParseAlignment("");
            headingLabel.VerticalTextAlignment = ParseAlignment("");
            headingLabel.FontSize = ParseFontSize("");
            headingLabel.Padding = new Thickness(0, 30, 0, 10);
            headingLabel.Text = "";
            content.Children.Add(headingLabel);

            var firstInfoLabel = new Label();
            firstInfoLabel.Style = FindStyle("");
            firstInfoLabel.WidthRequest = 350;
            firstInfoLabel.HorizontalTextAlignment = ParseAlignment("");
            firstInfoLabel.VerticalTextAlignment = ParseAlignment("");
            firstInfoLabel.SetBinding(Label.FontSizeProperty, new Binding { Path = "" });
            firstInfoLabel.Padding = new Thickness(10);
            firstInfoLabel.Text = "";
            content.Children.Add(firstInfoLabel);

            var secondInfoLabel = new Label();
            secondInfoLabel.Style = FindStyle("");
            secondInfoLabel.WidthRequest = 350;
            secondInfoLabel.HorizontalTextAlignment = ParseAlignment("");
            secondInfoLabel.VerticalTextAlignment = ParseAlignment("");
            secondInfoLabel.SetBinding(Label.FontSizeProperty, new Binding { Path = "" });
            secondInfoLabel.Padding = new Thickness(10);
            secondInfoLabel.Text = "";
            content.Children.Add(secondInfoLabel);

            var examList = new StackLayout();
            examList.SetBinding(BindableLayout.ItemsSourceProperty, new Binding { Path = "" });
            examList.Orientation = StackOrientation.Vertical;
            examList.WidthRequest = 340;
            examList.Padding = new Thickness(20, 20, 20, 20);
            var examTemplate = new DataTemplate();
            ((IDataTemplate)examTemplate).LoadTemplate = new ExamItemTemplate
            {
                parentValues = new object[] { examTemplate, examList, content, scrollView, this },
                root = this
            }.LoadDataTemplate;
            BindableLayout.SetItemTemplate(examList, examTemplate);
            content.Children.Add(examList);

            var linksStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Spacing = 20,
                Padding = new Thickness(0, 20, 0, 20)
            };

            // Card: how to get access
            var accessFrame = new Frame { Style = FindStyle("") };
            var accessTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            accessTap.Tapped += HandleGetAccessTapped;
            accessFrame.GestureRecognizers.Add(accessTap);
            var accessGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0),
                Padding = new Thickness(0)
            };
            accessGrid.RowDefinitions.Add(new RowDefinition { Height = ParseGridLength("") });
            accessGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = ParseGridLength("") });
            accessGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = ParseGridLength("") });
            var accessImage = new Image();
            Grid.SetColumn(accessImage, 0);
            accessImage.Source = LoadImage("");
            accessImage.VerticalOptions = LayoutOptions.Fill;
            accessImage.HorizontalOptions = LayoutOptions.Fill;
            accessImage.Aspect = Aspect.AspectFit;
            accessGrid.Children.Add(accessImage);
            var accessLabel = new Label();
            Grid.SetColumn(accessLabel, 1);
            accessLabel.FontSize = ParseFontSize("");
            accessLabel.HorizontalTextAlignment = ParseAlignment("");
            accessLabel.VerticalTextAlignment = ParseAlignment("");
            accessLabel.Style = FindStyle("");
            accessLabel.Text = "";
            accessGrid.Children.Add(accessLabel);
            accessFrame.Content = accessGrid;
            linksStack.Children.Add(accessFrame);

            // Card: privacy policy
            var privacyFrame = new Frame { Style = FindStyle("") };
            TouchEffect.SetPressedScale(privacyFrame, 0.95);
            var privacyTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            privacyTap.Tapped += HandlePrivacyPolicyTapped;
            privacyFrame.GestureRecognizers.Add(privacyTap);
            var privacyGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0),
                Padding = new Thickness(0)
            };
            privacyGrid.RowDefinitions.Add(new RowDefinition { Height = ParseGridLength("") });
            privacyGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = ParseGridLength("") });
            privacyGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = ParseGridLength("") });
            var privacyImage = new Image();
            Grid.SetColumn(privacyImage, 0);
            privacyImage.Source = LoadImage("");
            privacyImage.VerticalOptions = LayoutOptions.Fill;
            privacyImage.HorizontalOptions = LayoutOptions.Fill;
            privacyImage.Aspect = Aspect.AspectFit;
            privacyGrid.Children.Add(privacyImage);
            var privacyLabel = new Label();
            Grid.SetColumn(privacyLabel, 1);
            privacyLabel.FontSize = ParseFontSize("");
            privacyLabel.HorizontalTextAlignment = ParseAlignment("");
            privacyLabel.VerticalTextAlignment = ParseAlignment("");
            privacyLabel.Style = FindStyle("");
            privacyLabel.Text = "";
            privacyGrid.Children.Add(privacyLabel);
            privacyFrame.Content = privacyGrid;
            linksStack.Children.Add(privacyFrame);

            content.Children.Add(linksStack);
            scrollView.Content = content;
            Content = scrollView;
        }
#endif

        public void HandlePrivacyPolicyTapped(object sender, EventArgs e) {
			try {
				Device.OpenUri(new Uri("https://exam-app.example/privacy"));				
			} catch (Exception ex) {				
                Console.WriteLine(ex.ToString());
			}
        }

        /// <summary>
        /// Opens the page on buying an access code in the external browser; a failure is only
        /// written to the console, so a tap that cannot open the link leaves the user on this page
        /// with no message.
        /// </summary>
        public void HandleGetAccessTapped(object sender, EventArgs e) {
			try {
				Device.OpenUri(new Uri("https://exam-app.example/how-to-buy-a-code"));				
			} catch (Exception ex) {				
                Console.WriteLine(ex.ToString());
			}
        }
    }
}
