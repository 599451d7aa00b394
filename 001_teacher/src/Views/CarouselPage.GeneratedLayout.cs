/*
 * Builds the page in code: a title bar set as the navigation title view, and an absolute layout
 * that overlays a bottom info-and-tabs panel on the bound carousel.
 */
using System.Collections.Generic;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using teacher.viewmodel;
using Xamarin.CommunityToolkit.Effects;
using teacher.module.Effects;
using Xamarin.CommunityToolkit.UI.Views.Options;
using teacher.config;

namespace teacher.Views
{
	public partial class CarouselPage : teacher.module.Views.BaseContentPage
	{
		private void InitializeComponent()
		{
			Resources = new ResourceDictionary();
			Resources.Add("", new teacher.module.Extensions.HtmlLabelConverter());
			this.SetBinding(TitleProperty, "");
			Style = FindStyle("");

			// Title bar
			var titleLabel = new Label
			{
				FontSize = (double)new FontSizeConverter().ConvertFromInvariantString(""),
				Style = FindStyle(""),
				VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString(""),
				HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString(""),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				MaxLines = 2,
				LineBreakMode = LineBreakMode.TailTruncation
			};
			titleLabel.SetBinding(Label.TextProperty, "");
			var titleTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			titleTap.Tapped += OnTitleTapped;
			titleLabel.GestureRecognizers.Add(titleTap);

			var titleLabelLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness(0),
				Padding = new Thickness(0)
			};
			titleLabelLayout.Children.Add(titleLabel);

			var titleTextLayout = new StackLayout
			{
				Spacing = 10,
				Margin = new Thickness(0),
				Padding = new Thickness(10, 0, 10, 0),
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			titleTextLayout.Children.Add(titleLabelLayout);

			var toolbarIcon = new Image
			{
				Source = (ImageSource)((Xamarin.Forms.Xaml.IMarkupExtension)new ImageResourceExtension { Source = "" }).ProvideValue(null),
				HeightRequest = 32,
				WidthRequest = 32
			};
			Xamarin.CommunityToolkit.Effects.TouchEffect.SetPressedScale(toolbarIcon, 0.9);
			var toolbarIconTap = new TapGestureRecognizer();
			toolbarIconTap.Tapped += OnToolbarIconTapped;
			toolbarIcon.GestureRecognizers.Add(toolbarIconTap);

			var toolbarIconLayout = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.End,
				Spacing = 10,
				Margin = new Thickness(0),
				Padding = new Thickness(0)
			};
			toolbarIconLayout.Children.Add(toolbarIcon);

			var titleBar = new StackLayout
			{
				Spacing = 10,
				Margin = new Thickness(0),
				Padding = new Thickness(0, 0, 10, 0),
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			titleBar.Children.Add(titleTextLayout);
			titleBar.Children.Add(toolbarIconLayout);
			NavigationPage.SetTitleView(this, titleBar);

			// Carousel
			carouselView = new Xamarin.Forms.CarouselView
			{
				Loop = false,
				HorizontalScrollBarVisibility = ScrollBarVisibility.Always,
				ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepItemsInView,
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				ItemTemplate = new DataTemplate(LoadPageTemplate)
			};
			carouselView.SetBinding(ItemsView.ItemsSourceProperty, "");
			carouselView.CurrentItemChanged += OnCurrentItemChanged;

			var carouselLayout = new StackLayout
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Style = FindStyle("")
			};
			AbsoluteLayout.SetLayoutFlags(carouselLayout, AbsoluteLayoutFlags.All);
			AbsoluteLayout.SetLayoutBounds(carouselLayout, new Rectangle(0, 0, 1, 0.99));
			carouselLayout.Children.Add(carouselView);

			// Bottom panel
			var separator = new BoxView
			{
				HeightRequest = 1,
				Style = FindStyle("")
			};

			var infoLabel = new Label
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness(0),
				Padding = new Thickness(0),
				FontSize = (double)new FontSizeConverter().ConvertFromInvariantString(""),
				HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString(""),
				VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString(""),
				Style = FindStyle("")
			};
			infoLabel.SetBinding(Label.TextProperty, "");

			var hasShadow = new OnPlatform<bool>();
			hasShadow.Platforms.Add(new On { Platform = new List<string> { "" }, Value = "" });
			hasShadow.Platforms.Add(new On { Platform = new List<string> { "" }, Value = "" });

			infoFrame = new Frame
			{
				HorizontalOptions = LayoutOptions.Center,
				Margin = new Thickness(5, 10, 5, 5),
				Padding = new Thickness(15),
				Style = FindStyle(""),
				HasShadow = hasShadow,
				Content = infoLabel
			};
			infoFrame.SetBinding(IsVisibleProperty, "");
			var infoFrameTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			infoFrameTap.Tapped += OnInfoFrameTapped;
			infoFrame.GestureRecognizers.Add(infoFrameTap);

			var tabsLayout = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Spacing = 6,
				Padding = new Thickness(10),
				Margin = new Thickness(0),
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Center,
				HeightRequest = 40
			};
			tabsLayout.SetBinding(BindableLayout.ItemsSourceProperty, "");
			BindableLayout.SetItemTemplate(tabsLayout, new DataTemplate(LoadTabTemplate));

			tabsScrollView = new ScrollView
			{
				IsClippedToBounds = true,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Orientation = ScrollOrientation.Horizontal,
				Content = tabsLayout
			};

			bottomLayout = new StackLayout
			{
				Style = FindStyle(""),
				VerticalOptions = LayoutOptions.End,
				Spacing = 0,
				Padding = new Thickness(0),
				Margin = new Thickness(0)
			};
			bottomLayout.Children.Add(separator);
			bottomLayout.Children.Add(infoFrame);
			bottomLayout.Children.Add(tabsScrollView);

			var bottomPanel = new StackLayout
			{
				VerticalOptions = LayoutOptions.End,
				Spacing = 0,
				Padding = new Thickness(0),
				Margin = new Thickness(0)
			};
			AbsoluteLayout.SetLayoutFlags(bottomPanel, AbsoluteLayoutFlags.All);
			AbsoluteLayout.SetLayoutBounds(bottomPanel, new Rectangle(0, 0, 1, 1));
			bottomPanel.Children.Add(bottomLayout);

			var rootLayout = new AbsoluteLayout
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			rootLayout.Children.Add(carouselLayout);
			rootLayout.Children.Add(bottomPanel);

			Content = rootLayout;
		}

		private static Style FindStyle(string key)
		{
			// Yields null when there is no application, the key is missing, or the value is not a
			// Style.
			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value))
				return value as Style;
			return null;
		}
	}
}
