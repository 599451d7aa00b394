/*
 * Builds the page's view tree in code: a title bar with a tappable title and three icons, an input
 * bar, a separator, a web view whose navigation is intercepted, and a tappable footer.
 */
using System.Collections.Generic;
using teacher.module.Adapter;
using teacher.module.Communication;
using teacher.module.Communication.HttpClient;
using teacher.module.Communication.Request;
using teacher.module.Enums;
using teacher.module.Interfaces;
using teacher.module.Models;
using teacher.module.Services;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using teacher.module.Exceptions;

namespace teacher.module.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebPage : BaseContentPage
    {
        /// <summary>
        /// Null until InitializeComponent assigns these fields along with the web view.
        /// </summary>
        private Entry inputEntry;
        private Label actionLabel;
        private WebView webView;

        private void InitializeComponent()
        {
            SetBinding(TitleProperty, new Binding(""));
            Style = (Style)Application.Current.Resources[""];

            // Title bar
            var titleBar = new StackLayout
            {
                Spacing = 10,
                Margin = new Thickness(0),
                Padding = new Thickness(0, 0, 10, 0),
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            var titleContainer = new StackLayout
            {
                Spacing = 10,
                Margin = new Thickness(0),
                Padding = new Thickness(0, 0, 10, 0),
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            var titleLabel = new Label();
            titleLabel.SetBinding(Label.TextProperty, new Binding(""));
            titleLabel.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("");
            titleLabel.Style = (Style)Application.Current.Resources[""];
            titleLabel.VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("");
            titleLabel.HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("");
            titleLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
            titleLabel.VerticalOptions = LayoutOptions.Center;
            titleLabel.MaxLines = 2;
            titleLabel.LineBreakMode = LineBreakMode.TailTruncation;

            var titleTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            titleTap.Tapped += OnTitleTapped;
            titleLabel.GestureRecognizers.Add(titleTap);

            titleContainer.Children.Add(titleLabel);
            titleBar.Children.Add(titleContainer);

            var iconBar = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                Spacing = 10,
                Margin = new Thickness(0),
                Padding = new Thickness(0)
            };

            var leftIcon = new Image
            {
                Source = (ImageSource)new ImageResourceExtension { Source = "" }.ProvideValue(null),
                HeightRequest = 32,
                WidthRequest = 32
            };
            TouchEffect.SetPressedScale(leftIcon, 0.9);
            var leftIconTap = new TapGestureRecognizer();
            leftIconTap.Tapped += OnLeftIconTapped;
            leftIcon.GestureRecognizers.Add(leftIconTap);
            iconBar.Children.Add(leftIcon);

            var middleIcon = new Image
            {
                Source = (ImageSource)new ImageResourceExtension { Source = "" }.ProvideValue(null),
                HeightRequest = 32,
                WidthRequest = 32
            };
            TouchEffect.SetPressedScale(middleIcon, 0.9);
            var middleIconTap = new TapGestureRecognizer();
            middleIconTap.Tapped += OnMiddleIconTapped;
            middleIcon.GestureRecognizers.Add(middleIconTap);
            iconBar.Children.Add(middleIcon);

            var rightIcon = new Image
            {
                Source = (ImageSource)new ImageResourceExtension { Source = "" }.ProvideValue(null),
                HeightRequest = 32,
                WidthRequest = 32
            };
            TouchEffect.SetPressedScale(rightIcon, 0.9);
            var rightIconTap = new TapGestureRecognizer();
            rightIconTap.Tapped += OnRightIconTapped;
            rightIcon.GestureRecognizers.Add(rightIconTap);
            iconBar.Children.Add(rightIcon);

            titleBar.Children.Add(iconBar);
            NavigationPage.SetTitleView(this, titleBar);

            // Page content
            var root = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var inputBar = new StackLayout();
            inputBar.SetBinding(IsVisibleProperty, new Binding(""));
            inputBar.Padding = new Thickness(4);
            inputBar.Margin = new Thickness(0);
            inputBar.Spacing = 0;
            inputBar.VerticalOptions = LayoutOptions.Start;
            inputBar.Orientation = StackOrientation.Horizontal;
            inputBar.HorizontalOptions = LayoutOptions.FillAndExpand;
            inputBar.Style = (Style)Application.Current.Resources[""];

            inputEntry = new Entry
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Placeholder = ""
            };
            inputEntry.SetBinding(Entry.FontSizeProperty, new Binding(""));
            inputEntry.VerticalOptions = LayoutOptions.Center;
            inputEntry.VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("");
            inputEntry.Completed += OnSubmit;
            inputEntry.Style = (Style)Application.Current.Resources[""];
            inputBar.Children.Add(inputEntry);

            var entryIconFrame = new Frame
            {
                HasShadow = false,
                Margin = new Thickness(0),
                Padding = new Thickness(10, 0, 10, 0),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                BackgroundColor = Color.Transparent
            };
            var entryIconTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            entryIconTap.Tapped += OnEntryIconTapped;
            entryIconFrame.GestureRecognizers.Add(entryIconTap);

            var entryIcon = new Image
            {
                Style = (Style)Application.Current.Resources[""],
                Margin = new Thickness(0),
                Source = (ImageSource)new ImageResourceExtension { Source = "" }.ProvideValue(null),
                Opacity = 0.5,
                HeightRequest = 20,
                WidthRequest = 20,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            entryIconFrame.Content = entryIcon;
            inputBar.Children.Add(entryIconFrame);

            var actionFrame = new Frame
            {
                HasShadow = false,
                CornerRadius = 5,
                Margin = new Thickness(0),
                Padding = new Thickness(10, 8, 10, 8),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Style = (Style)Application.Current.Resources[""],
                WidthRequest = -1
            };
            var actionTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            actionTap.Tapped += OnSubmit;
            actionFrame.GestureRecognizers.Add(actionTap);

            actionLabel = new Label
            {
                Text = "",
                Style = (Style)Application.Current.Resources[""],
                FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("")
            };
            actionFrame.Content = actionLabel;
            inputBar.Children.Add(actionFrame);

            root.Children.Add(inputBar);

            var separator = new BoxView();
            separator.SetBinding(IsVisibleProperty, new Binding(""));
            separator.HeightRequest = 1;
            separator.Margin = new Thickness(0);
            separator.Style = (Style)Application.Current.Resources[""];
            separator.Opacity = 0.2;
            root.Children.Add(separator);

            var contentArea = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                Spacing = 0
            };

            webView = new WebView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0)
            };
            webView.Navigating += OnWebViewNavigating;
            contentArea.Children.Add(webView);

            var footer = new StackLayout();
            footer.SetBinding(IsVisibleProperty, new Binding(""));
            footer.Style = (Style)Application.Current.Resources[""];
            footer.Margin = new Thickness(0);
            footer.Padding = new Thickness(0);
            footer.VerticalOptions = LayoutOptions.End;
            footer.HorizontalOptions = LayoutOptions.FillAndExpand;

            var footerFrame = new Frame
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                CornerRadius = 10,
                Margin = new Thickness(20),
                Padding = new Thickness(15),
                Style = (Style)Application.Current.Resources[""]
            };
            var footerShadow = new OnPlatform<bool>();
            footerShadow.Platforms.Add(new On { Platform = new List<string> { "" }, Value = "" });
            footerShadow.Platforms.Add(new On { Platform = new List<string> { "" }, Value = "" });
            footerFrame.HasShadow = footerShadow;

            var footerTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            footerTap.Tapped += OnFooterTapped;
            footerFrame.GestureRecognizers.Add(footerTap);

            var footerLabel = new Label
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                FontSize = (double)new FontSizeConverter().ConvertFromInvariantString(""),
                HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString(""),
                VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString(""),
                Style = (Style)Application.Current.Resources[""],
                Text = ""
            };
            footerFrame.Content = footerLabel;
            footer.Children.Add(footerFrame);
            contentArea.Children.Add(footer);

            root.Children.Add(contentArea);
            Content = root;
        }
    }
}
