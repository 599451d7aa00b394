/*
 * Builds the exam page in code: a title bar with a progress bar, a label and a tappable image,
 * then a question carousel above a bottom panel holding a notice or a horizontal index strip.
 */
using FFImageLoading.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using Teacher.Clients;
using teacher.LocalData;
using teacher.Model;
using teacher.Screen;
using Xamarin.CommunityToolkit.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Essentials;
using Xamarin.CommunityToolkit.Effects;
using Acr.UserDialogs;
using FFImageLoading;
using teacher.module.Views;
using System.Net.Http;

namespace teacher.Views
{
    public partial class ExamPage : BaseContentPage
    {
        /// <summary>
        /// Assigns the progressBar, progressLabel, carouselView and scrollView fields, which stay
        /// null until this runs.
        /// </summary>
        private void InitializeComponent()
        {
            Title = "UNREADABLE_PAGE_TITLE";
            Style = (Style)Application.Current.Resources["UNREADABLE_PAGE_STYLE"];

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

            var titleCenter = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };

            var progressRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Spacing = 10,
                Padding = new Thickness(0, 10, 0, 5)
            };

            var leadingLabel = new Label
            {
                FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("UNREADABLE_FONT_SIZE_1"),
                Text = "UNREADABLE_LEADING_TEXT",
                VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("UNREADABLE_ALIGNMENT_1"),
                HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("UNREADABLE_ALIGNMENT_2"),
                Style = (Style)Application.Current.Resources["UNREADABLE_LEADING_LABEL_STYLE"]
            };
            progressRow.Children.Add(leadingLabel);

            progressBar = new ProgressBar
            {
                Progress = 0,
                WidthRequest = 100,
                HeightRequest = 2,
                VerticalOptions = LayoutOptions.Center,
                Opacity = 0.75,
                Style = (Style)Application.Current.Resources["UNREADABLE_PROGRESS_BAR_STYLE"]
            };
            progressRow.Children.Add(progressBar);

            progressLabel = new Label
            {
                FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("UNREADABLE_FONT_SIZE_2"),
                Text = "",
                VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("UNREADABLE_ALIGNMENT_3"),
                HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("UNREADABLE_ALIGNMENT_4"),
                Style = (Style)Application.Current.Resources["UNREADABLE_PROGRESS_LABEL_STYLE"]
            };
            progressRow.Children.Add(progressLabel);

            var trailingLabel = new Label
            {
                FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("UNREADABLE_FONT_SIZE_3"),
                Text = "UNREADABLE_TRAILING_TEXT",
                VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("UNREADABLE_ALIGNMENT_5"),
                HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("UNREADABLE_ALIGNMENT_6"),
                Style = (Style)Application.Current.Resources["UNREADABLE_TRAILING_LABEL_STYLE"]
            };
            progressRow.Children.Add(trailingLabel);

            titleCenter.Children.Add(progressRow);
            titleBar.Children.Add(titleCenter);

            var titleActions = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                Spacing = 10,
                Margin = new Thickness(0),
                Padding = new Thickness(0)
            };

            var titleImage = new Image
            {
                Source = (ImageSource)new ImageResourceExtension { Source = "UNREADABLE_IMAGE_RESOURCE" }.ProvideValue(null),
                HeightRequest = 32,
                WidthRequest = 32
            };
            TouchEffect.SetPressedScale(titleImage, 0.9);
            var titleImageTap = new TapGestureRecognizer();
            titleImageTap.Tapped += OnTitleImageTapped;
            titleImage.GestureRecognizers.Add(titleImageTap);
            titleActions.Children.Add(titleImage);
            titleBar.Children.Add(titleActions);

            NavigationPage.SetTitleView(this, titleBar);

            // Page content
            var rootLayout = new AbsoluteLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Style = (Style)Application.Current.Resources["UNREADABLE_ROOT_LAYOUT_STYLE"]
            };

            var questionArea = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            AbsoluteLayout.SetLayoutFlags(questionArea, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(questionArea, new Rectangle(0, 0, 1, 0.99));
            questionArea.Style = (Style)Application.Current.Resources["UNREADABLE_QUESTION_AREA_STYLE"];

            carouselView = new CarouselView
            {
                Loop = false,
                Margin = new Thickness(0)
            };
            carouselView.SetBinding(ItemsView.ItemsSourceProperty, "UNREADABLE_ITEMS_SOURCE_PATH");
            carouselView.CurrentItemChanged += OnCarouselCurrentItemChanged;
            carouselView.HorizontalScrollBarVisibility = ScrollBarVisibility.Always;
            carouselView.ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepItemsInView;
            carouselView.VerticalOptions = LayoutOptions.FillAndExpand;
            carouselView.HorizontalOptions = LayoutOptions.FillAndExpand;
            carouselView.ItemTemplate = new DataTemplate(new QuestionItemTemplate { root = this }.LoadDataTemplate);
            questionArea.Children.Add(carouselView);

            questionArea.Children.Add(new StackLayout { HeightRequest = 50 });
            rootLayout.Children.Add(questionArea);

            var bottomArea = new StackLayout();
            AbsoluteLayout.SetLayoutFlags(bottomArea, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(bottomArea, new Rectangle(0, 0, 1, 1));
            bottomArea.VerticalOptions = LayoutOptions.End;
            bottomArea.Style = (Style)Application.Current.Resources["UNREADABLE_BOTTOM_AREA_STYLE"];

            var bottomPanel = new StackLayout
            {
                Style = (Style)Application.Current.Resources["UNREADABLE_BOTTOM_PANEL_STYLE"],
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                Spacing = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var separator = new BoxView
            {
                HeightRequest = 1,
                Style = (Style)Application.Current.Resources["UNREADABLE_SEPARATOR_STYLE"]
            };
            bottomPanel.Children.Add(separator);

            var noticeFrame = new Frame();
            noticeFrame.SetBinding(VisualElement.IsVisibleProperty, "UNREADABLE_NOTICE_VISIBLE_PATH");
            noticeFrame.HorizontalOptions = LayoutOptions.Center;
            noticeFrame.Margin = new Thickness(20);
            noticeFrame.Padding = new Thickness(15);
            noticeFrame.Style = (Style)Application.Current.Resources["UNREADABLE_NOTICE_FRAME_STYLE"];

            var hasShadow = new OnPlatform<bool>();
            hasShadow.Platforms.Add(new On { Platform = new List<string> { "UNREADABLE_PLATFORM_1" }, Value = "UNREADABLE_SHADOW_VALUE_1" });
            hasShadow.Platforms.Add(new On { Platform = new List<string> { "UNREADABLE_PLATFORM_2" }, Value = "UNREADABLE_SHADOW_VALUE_2" });
            noticeFrame.HasShadow = hasShadow;

            var noticeTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            noticeTap.Tapped += OnNoticeFrameTapped;
            noticeFrame.GestureRecognizers.Add(noticeTap);

            var noticeLabel = new Label
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("UNREADABLE_FONT_SIZE_4"),
                HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("UNREADABLE_ALIGNMENT_7"),
                VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("UNREADABLE_ALIGNMENT_8"),
                Style = (Style)Application.Current.Resources["UNREADABLE_NOTICE_LABEL_STYLE"],
                Text = "UNREADABLE_NOTICE_TEXT"
            };
            noticeFrame.Content = noticeLabel;
            bottomPanel.Children.Add(noticeFrame);

            scrollView = new ScrollView
            {
                IsClippedToBounds = true
            };
            scrollView.SetBinding(VisualElement.IsVisibleProperty, new Binding("UNREADABLE_NOTICE_VISIBLE_PATH_2", converter: new InvertedBoolConverter()));
            scrollView.HorizontalOptions = LayoutOptions.FillAndExpand;
            scrollView.VerticalOptions = LayoutOptions.FillAndExpand;
            scrollView.Orientation = ScrollOrientation.Horizontal;

            var indexLayout = new StackLayout();
            indexLayout.SetBinding(BindableLayout.ItemsSourceProperty, "UNREADABLE_INDEX_ITEMS_PATH");
            indexLayout.Orientation = StackOrientation.Horizontal;
            indexLayout.Spacing = 6;
            indexLayout.Padding = new Thickness(10);
            indexLayout.Margin = new Thickness(0);
            indexLayout.VerticalOptions = LayoutOptions.Center;
            indexLayout.HorizontalOptions = LayoutOptions.Center;
            indexLayout.HeightRequest = 40;
            BindableLayout.SetItemTemplate(indexLayout, new DataTemplate(new QuestionIndexTemplate { root = this }.LoadDataTemplate));
            scrollView.Content = indexLayout;
            bottomPanel.Children.Add(scrollView);

            bottomArea.Children.Add(bottomPanel);
            rootLayout.Children.Add(bottomArea);

            Content = rootLayout;
        }
    }
}
