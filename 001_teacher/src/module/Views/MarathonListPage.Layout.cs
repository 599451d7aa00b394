/*
 * Builds the marathon list page in code: a title view with a bound header and a tappable action
 * image, over a bound collection view whose item template comes from a loader.
 */
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;
using teacher.module.ViewModels;
using teacher.module.Models;
using teacher.module.Views.Helpers;
using Xamarin.Forms;
using Xamarin.CommunityToolkit.Effects;

namespace teacher.module.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MarathonListPage : BaseContentPage
    {
        private void InitializeComponent()
        {
            Title = "<page title>";
            Style = (Style)FindStaticResource("<page style>");

            var headerLabel = new Label();
            headerLabel.SetBinding(Label.TextProperty, "<header text path>");
            headerLabel.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("<font size>");
            headerLabel.Style = (Style)FindStaticResource("<header label style>");
            headerLabel.VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("<vertical text alignment>");
            headerLabel.HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("<horizontal text alignment>");
            headerLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
            headerLabel.VerticalOptions = LayoutOptions.Center;
            headerLabel.MaxLines = 2;
            headerLabel.LineBreakMode = LineBreakMode.TailTruncation;

            var headerStack = new StackLayout
            {
                Spacing = 10,
                Margin = new Thickness(0),
                Padding = new Thickness(0, 0, 10, 0),
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            headerStack.Children.Add(headerLabel);

            var actionImage = new Image
            {
                Source = (ImageSource)new ImageResourceExtension { Source = "<action image>" }.ProvideValue(null),
                HeightRequest = 32,
                WidthRequest = 32
            };
            TouchEffect.SetPressedScale(actionImage, 0.9);
            var actionTap = new TapGestureRecognizer();
            actionTap.Tapped += OnActionImageTapped;
            actionImage.GestureRecognizers.Add(actionTap);

            var actionStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                Spacing = 10,
                Margin = new Thickness(0),
                Padding = new Thickness(0)
            };
            actionStack.Children.Add(actionImage);

            var titleView = new StackLayout
            {
                Spacing = 10,
                Margin = new Thickness(0),
                Padding = new Thickness(0, 0, 10, 0),
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            titleView.Children.Add(headerStack);
            titleView.Children.Add(actionStack);
            NavigationPage.SetTitleView(this, titleView);

            marathonCollectionView = new CollectionView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 5, 0, 5)
            };
            marathonCollectionView.SetBinding(ItemsView.ItemsSourceProperty, "<items source path>");

            var itemTemplateLoader = new ItemTemplateLoader();
            var itemTemplate = new DataTemplate(itemTemplateLoader.LoadDataTemplate);
            itemTemplateLoader.parentValues = new object[] { itemTemplate, marathonCollectionView, this };
            itemTemplateLoader.root = this;
            marathonCollectionView.ItemTemplate = itemTemplate;

            Content = marathonCollectionView;
        }

        /// <summary>
        /// Page resources take precedence over application resources for the same key, and a key
        /// found in neither throws instead of returning null.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var pageValue))
                return pageValue;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                return appValue;
            throw new KeyNotFoundException(key);
        }
    }
}
