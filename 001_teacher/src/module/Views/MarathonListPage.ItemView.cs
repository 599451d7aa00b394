/*
 * Builds, in code, the visual tree for one entry of the marathon list: a root StackLayout holding
 * a styled Frame, whose content is a header block and a body block stacked vertically. No binding
 * here names a source, so every binding resolves against whatever BindingContext the returned view
 * receives. Tapping the header or the body goes to ItemClickHandler, while the two icons in the
 * body's top-right corner go to OnLeftIconTapped and OnRightIconTapped. Styles, binding paths,
 * column widths and image sources are all strings fetched at run time from a shared lookup rather
 * than written inline.
 */
using Xamarin.CommunityToolkit.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.module.Views
{
	public partial class MarathonListPage : BaseContentPage
	{
		private View CreateMarathonItemView()
		{
			// The outer padding of 10 left and right and 5 top and bottom spaces neighbouring
			// cards 10 units apart vertically (5 below one card plus 5 above the next).
			var root = new StackLayout
			{
				Padding = new Thickness(10, 5, 10, 5),
				Margin = new Thickness(0),
				Spacing = 0
			};

			// Application.Current must be set and its Resources must hold this key, because the
			// ResourceDictionary indexer throws KeyNotFoundException for a missing key; the same
			// holds for every style lookup below.
			var frame = new Frame
			{
				Style = (Style)Application.Current.Resources[M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-2146518163 ^ -2146518731)],
				Margin = new Thickness(0),
				CornerRadius = 8,
				Padding = new Thickness(10)
			};
			// Position, scale, opacity and border colour all come from the bound item, so a change
			// in item state can shift, shrink, fade or recolour the card without rebuilding the
			// view.
			frame.SetBinding(VisualElement.TranslationXProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(559313027 ^ -1233709588 ^ -1759413035)));
			frame.SetBinding(VisualElement.ScaleProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-1896505697 ^ -1896511739)));
			frame.SetBinding(VisualElement.OpacityProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(~-1930067069 ^ 1930061268)));
			frame.SetBinding(Frame.BorderColorProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(1784884572 ^ 1784903982)));

			var content = new StackLayout
			{
				Padding = new Thickness(0),
				Margin = new Thickness(0),
				Spacing = 0
			};

			var header = new StackLayout
			{
				Padding = new Thickness(0),
				Margin = new Thickness(0),
				Spacing = 0
			};
			// The header shows or hides as a whole according to its bound value.
			header.SetBinding(VisualElement.IsVisibleProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(unchecked(-(619117264)) ^ -619097542)));
			// A single tap anywhere on the header runs ItemClickHandler, the same handler the body
			// uses.
			var headerTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			headerTap.Tapped += ItemClickHandler;
			header.GestureRecognizers.Add(headerTap);

			// Each column width is parsed from a string by GridLengthTypeConverter, so the text
			// must be in a form it accepts, or conversion fails while the view is being built.
			var headerGrid = new Grid
			{
				ColumnSpacing = 10d,
				RowSpacing = 5d,
				Padding = new Thickness(0, 0, 0, 0),
				Margin = new Thickness(0),
				ColumnDefinitions =
				{
					new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(645221567 ^ 645224373)) },
					new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(1151623244 << 6 ^ 689440784)) }
				}
			};

			// The header text is a fixed string, not a binding; no Grid.SetColumn call is made, so
			// the label sits in column 0.
			var headerLabel = new Label
			{
				Text = M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(unchecked(177035117 - -488781872) ^ 665836185),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-1403210532 ^ -1403209802)),
				Padding = new Thickness(0),
				Margin = new Thickness(0, 5, 0, 5),
				FontAttributes = (FontAttributes)new FontAttributesConverter().ConvertFromInvariantString(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(unchecked(-(619117264)) ^ -619116954)),
				Style = (Style)Application.Current.Resources[M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(unchecked(1213014179 - -1773932974) ^ -1308019119)]
			};
			// Font size is bound per item rather than fixed by the style, so the item's value
			// takes effect over the style's.
			headerLabel.SetBinding(Label.FontSizeProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(376945334 ^ 376938922)));

			headerGrid.Children.Add(headerLabel);
			header.Children.Add(headerGrid);
			content.Children.Add(header);

			var body = new StackLayout
			{
				Padding = new Thickness(0),
				Margin = new Thickness(0),
				Spacing = 5d
			};
			// InvertedBoolConverter flips the bound value, so the body is visible only while that
			// value is false.
			body.SetBinding(VisualElement.IsVisibleProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(~-1930067069 ^ 1930046326), converter: new InvertedBoolConverter()));
			var bodyTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			// Sharing ItemClickHandler means the header and the body report a tap through the same
			// handler.
			bodyTap.Tapped += ItemClickHandler;
			body.GestureRecognizers.Add(bodyTap);

			var bodyGrid = new Grid
			{
				ColumnSpacing = 10d,
				RowSpacing = 5d,
				Padding = new Thickness(0, 0, 0, 0),
				Margin = new Thickness(0),
				ColumnDefinitions =
				{
					new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(unchecked(-845163620 - -501697598) ^ -343472944)) },
					new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-413346586 ^ -413347850)) }
				}
			};

			var titleLabel = new Label
			{
				Padding = new Thickness(0),
				Margin = new Thickness(0),
				FontAttributes = (FontAttributes)new FontAttributesConverter().ConvertFromInvariantString(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-577414470 ^ -9071420 ^ 585157928)),
				Style = (Style)Application.Current.Resources[M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-1669850435 ^ -1669849411)]
			};
			titleLabel.SetBinding(Label.TextProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-1428906188 ^ -1631603085 ^ 879459707)));
			titleLabel.SetBinding(Label.FontSizeProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(unchecked(-1770265688 - -676052070) ^ -1094206702)));
			// The title takes column 0 and the icon strip takes column 1 of the body grid.
			Grid.SetColumn(titleLabel, 0);
			bodyGrid.Children.Add(titleLabel);

			// The top padding of -5 lifts the icon strip so it lines up better with the title text
			// beside it.
			var buttons = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.End,
				Margin = new Thickness(0),
				Padding = new Thickness(0, -5, 0, 0),
				Spacing = 5d,
				VerticalOptions = LayoutOptions.Start
			};
			Grid.SetColumn(buttons, 1);

			// The 5-unit padding wraps the 18x18 icon in a 28x28 tap area, making it easier to hit
			// than the image alone.
			var leftButton = new StackLayout { Padding = new Thickness(5) };
			var leftTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			leftTap.Tapped += OnLeftIconTapped;
			leftButton.GestureRecognizers.Add(leftTap);
			// The ImageResourceExtension is evaluated directly with no service provider, and its
			// result is cast to ImageSource; the reduced opacity gives both icons a dimmed look.
			leftButton.Children.Add(new Image
			{
				Style = (Style)Application.Current.Resources[M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(~-1136174174 ^ 1136165027)],
				Margin = new Thickness(0, 2, 0, 0),
				Source = (ImageSource)((IMarkupExtension)new ImageResourceExtension { Source = M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(~1060684566 ^ -1060691743) }).ProvideValue(null),
				Opacity = .4,
				HeightRequest = 18,
				WidthRequest = 18,
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.Start
			});
			buttons.Children.Add(leftButton);

			// With 5-unit padding, the 20x20 icon here gets a 30x30 tap area, routed to
			// OnRightIconTapped.
			var rightButton = new StackLayout { Padding = new Thickness(5) };
			var rightTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			rightTap.Tapped += OnRightIconTapped;
			rightButton.GestureRecognizers.Add(rightTap);
			rightButton.Children.Add(new Image
			{
				Style = (Style)Application.Current.Resources[M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(unchecked(177035117 - -488781872) ^ 665824099)],
				Margin = new Thickness(0),
				Source = (ImageSource)((IMarkupExtension)new ImageResourceExtension { Source = M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-1679920376 ^ -1679921318) }).ProvideValue(null),
				Opacity = .4,
				HeightRequest = 20,
				WidthRequest = 20,
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.Start
			});
			buttons.Children.Add(rightButton);

			bodyGrid.Children.Add(buttons);
			body.Children.Add(bodyGrid);

			// The left margin of 10 indents this line under the title.
			var firstLabel = new Label
			{
				Padding = new Thickness(0),
				Margin = new Thickness(10, 0, 0, 0),
				Style = (Style)Application.Current.Resources[M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(~-1136174174 ^ 1136173149)]
			};
			firstLabel.SetBinding(Label.TextProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(1866657377 ^ 1866644015)));
			firstLabel.SetBinding(Label.FontSizeProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-652225104 ^ -652226900)));
			body.Children.Add(firstLabel);

			var secondLabel = new Label
			{
				Padding = new Thickness(0),
				Margin = new Thickness(10, 0, 0, 0),
				Style = (Style)Application.Current.Resources[M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(1253269700 ^ 1253265894)]
			};
			secondLabel.SetBinding(Label.TextProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(1739189200 ^ 1739177906)));
			// IsNotNullOrEmptyConverter hides this label when its bound value is null or an empty
			// string, so no blank line is left in the body.
			secondLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(unchecked(-1770265688 - -676052070) ^ -1094192020), converter: new IsNotNullOrEmptyConverter()));
			secondLabel.SetBinding(Label.FontSizeProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(1130420799 >> 1 ^ 565212675)));
			body.Children.Add(secondLabel);

			// Unlike the two lines above it, this label has no indent but gets 5 units of space
			// above it.
			var thirdLabel = new Label
			{
				Padding = new Thickness(0),
				Margin = new Thickness(0, 5, 0, 0),
				Style = (Style)Application.Current.Resources[M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-2093123803 ^ -2093124513)]
			};
			thirdLabel.SetBinding(Label.TextProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(6661150 << 4 ^ 106584174)));
			thirdLabel.SetBinding(Label.FontSizeProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-652225104 ^ -652228342)));
			body.Children.Add(thirdLabel);

			content.Children.Add(body);
			frame.Content = content;
			root.Children.Add(frame);

			// Only the root is returned; the frame and its children are reached through it.
			return root;
		}
	}
}
