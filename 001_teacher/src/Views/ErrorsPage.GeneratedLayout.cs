/*
 * Builds the page's title bar, picker, empty-list label and item list in code, and wires the icon
 * tap and picker selection to handlers.
 */
using Xamarin.CommunityToolkit.Converters;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace teacher.Views
{
	public partial class ErrorsPage : global::teacher.module.Views.BaseContentPage
	{
		private void InitializeComponent()
		{
			Title = M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-2020542430 ^ -2020589230);
			Style = FindStyle(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-2068349354 ^ -2068352352));

			var titleView = new StackLayout
			{
				Spacing = 10d,
				Margin = new Thickness(0d),
				Padding = new Thickness(0d, 0d, 10d, 0d),
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};

			var titleBox = new StackLayout
			{
				Spacing = 10d,
				Margin = new Thickness(0d),
				Padding = new Thickness(0d, 0d, 10d, 0d),
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};

			var titleLabel = new Label();
			titleLabel.SetBinding(Label.TextProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(1251871486 >> 4 ^ 78234571)));
			titleLabel.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-1514953834 ^ 1665841851 ^ -956753329));
			titleLabel.Style = FindStyle(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-1403210532 ^ -1403212854));
			titleLabel.VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(unchecked(-666379578 + -318620066) ^ -984999346));
			titleLabel.HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-1541437235 ^ -1541436505));
			titleLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
			titleLabel.VerticalOptions = LayoutOptions.Center;
			titleLabel.MaxLines = 2;
			titleLabel.LineBreakMode = LineBreakMode.TailTruncation;
			titleBox.Children.Add(titleLabel);
			titleView.Children.Add(titleBox);

			var actionsBox = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.End,
				Spacing = 10d,
				Margin = new Thickness(0d),
				Padding = new Thickness(0d)
			};

			var icon = new Image();
			var iconSource = new ImageResourceExtension { Source = M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(2132725795 ^ 570869667 ^ 1561867344) };
			icon.Source = (ImageSource)((IMarkupExtension)iconSource).ProvideValue(null);
			icon.SetValue(TouchEffect.PressedScaleProperty, 0.9);
			icon.HeightRequest = 32d;
			icon.WidthRequest = 32d;
			var iconTap = new TapGestureRecognizer();
			iconTap.Tapped += OnIconTapped;
			icon.GestureRecognizers.Add(iconTap);
			actionsBox.Children.Add(icon);
			titleView.Children.Add(actionsBox);
			NavigationPage.SetTitleView(this, titleView);

			var content = new StackLayout();
			content.Style = FindStyle(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(215531230 >> 3 ^ 26964387));
			content.VerticalOptions = LayoutOptions.FillAndExpand;

			var picker = new Picker();
			picker.FontAttributes = (FontAttributes)new FontAttributesConverter().ConvertFromInvariantString(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(~581921092 ^ -581946735));
			picker.Title = M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-540590440 ^ -540571894);
			picker.Style = FindStyle(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(1462762975 << 2 ^ 1556041438));
			picker.SetBinding(Picker.ItemsSourceProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-2068349354 ^ -2068330864)));
			picker.ItemDisplayBinding = new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(unchecked(-1515342350 - 1674616692) ^ 1105006576));
			picker.Margin = new Thickness(10d, 10d, 10d, 0d);
			picker.SelectedIndexChanged += OnPickerSelectedIndexChanged;
			picker.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(~1306531819 ^ -1306530728));
			content.Children.Add(picker);

			var emptyLabel = new Label();
			emptyLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-1884908176 ^ -1884930878), converter: new ListIsNullOrEmptyConverter()));
			emptyLabel.Padding = new Thickness(20d);
			emptyLabel.Text = M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(~92010088 ^ -91967401);
			emptyLabel.VerticalOptions = LayoutOptions.FillAndExpand;
			emptyLabel.VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(unchecked(-695098315 + -1920831133) ^ 1679038194));
			emptyLabel.HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(1027275652 ^ 1027274990));
			emptyLabel.Style = FindStyle(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(unchecked(584023695 - -692101217) ^ 1276124554));
			emptyLabel.SetBinding(Label.FontSizeProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(unchecked(-845163620 - -501697598) ^ -343469514)));
			content.Children.Add(emptyLabel);

			var errorsView = new CollectionView();
			errorsView.SetBinding(ItemsView.ItemsSourceProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(972787931 ^ 485165821 ^ 621818772)));
			errorsView.VerticalOptions = LayoutOptions.FillAndExpand;
			var itemTemplate = new DataTemplate();
			var templateLoader = new ItemTemplateLoader
			{
				parentValues = new object[] { itemTemplate, errorsView, content, this },
				root = this
			};
			((IDataTemplate)itemTemplate).LoadTemplate = templateLoader.LoadDataTemplate;
			errorsView.ItemTemplate = itemTemplate;
			content.Children.Add(errorsView);
			Content = content;
		}

		private Style FindStyle(string key)
		{
			// Page-level resources win; otherwise the key is looked up in the application's
			// resources.
			if (Resources != null && Resources.TryGetValue(key, out var value))
			{
				return (Style)value;
			}
			return (Style)Application.Current.Resources[key];
		}
	}
}
