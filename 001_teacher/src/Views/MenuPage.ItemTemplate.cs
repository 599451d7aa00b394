/*
 * Builds in code the row view used for each menu entry: a horizontal stack with an icon and a
 * caption. The row's opacity and scale, the icon's image, and the caption's colour, text and font
 * size are all bindings, so they resolve against the entry each row shows. A tap on any row goes
 * to the owning MenuPage's anyItemSelected handler. Static styles are looked up first in that
 * page's resources and then in the application's.
 */
using Xamarin.Forms;

namespace teacher.Views {

	public partial class MenuPage : teacher.module.Views.BaseContentPage {

		private sealed partial class CategoryTemplate {

			internal sealed partial class MenuItemTemplate {
				internal object[] parentValues;
				/// <summary>
				/// root supplies the tap handler and the first dictionary searched;
				/// LoadDataTemplate dereferences it, so it must be set before any row is built.
				/// </summary>
				internal MenuPage root;

				/// <summary>
				/// Each call builds a new row, so no view is shared between items.
				/// </summary>
				internal object LoadDataTemplate() {
					var row = new StackLayout {
						Padding = new Thickness(0),
						Margin = new Thickness(0),
						Spacing = 0,
						Orientation = StackOrientation.Horizontal,
						MinimumHeightRequest = 40
					};
					// The binding paths come from a string-returning call and resolve against each
					// row's BindingContext.
					row.SetBinding(VisualElement.OpacityProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(1995159319 ^ 1995157183)));
					row.SetBinding(VisualElement.ScaleProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(~581921092 ^ -581923039)));

					var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
					// Every row subscribes the same page handler, which receives the tapped row as
					// sender.
					tap.Tapped += root.anyItemSelected;
					row.GestureRecognizers.Add(tap);

					var icon = new Image { Margin = new Thickness(10, 0, 0, 0) };
					icon.SetBinding(Image.SourceProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-981476421 >> 3 ^ -122692011)));
					// Height and width use dynamic resources, so they follow later changes to
					// those resource values rather than a one-time read.
					icon.SetDynamicResource(VisualElement.HeightRequestProperty, M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(1750090903 ^ 1750098343));
					icon.SetDynamicResource(VisualElement.WidthRequestProperty, M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(1834310203 >> 5 ^ 57315297));
					icon.HorizontalOptions = LayoutOptions.Center;
					icon.VerticalOptions = LayoutOptions.Center;
					// The style is read once when the row is built. If FindStaticResource finds
					// nothing, the cast of null leaves the icon without a style.
					icon.Style = (Style)FindStaticResource(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(480620248 ^ 480610854));
					row.Children.Add(icon);

					var caption = new Label { Padding = new Thickness(15, 8, 10, 8) };
					caption.SetBinding(Label.TextColorProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(1151623244 << 6 ^ 689457010)));
					caption.SetBinding(Label.TextProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(-205265398 >> 4 ^ -12835936)));
					caption.SetBinding(Label.FontSizeProperty, new Binding(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(2129641029 ^ -2013822713 ^ -115858338)));
					// The vertical alignment is parsed from text by TextAlignmentConverter, the
					// same route that XAML attribute values take.
					caption.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString(M4xyyyJzTRpsnc5B5Lj.sIGj6DJn7FFA2BZlioK.y4DAk8VWtc(unchecked(-1770265688 - -676052070) ^ -1094212764)));
					row.Children.Add(caption);

					return row;
				}

				private object FindStaticResource(string key) {
					object value;
					// Page resources win over application resources; null comes back when neither
					// defines the key.
					if (root != null && root.Resources != null && root.Resources.TryGetValue(key, out value))
						return value;
					if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
						return value;
					return null;
				}
			}
		}
	}
}
