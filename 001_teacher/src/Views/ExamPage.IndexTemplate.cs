/*
 * Builds, in code, the cell for one entry of the exam page's question index. The cell is a 30x30
 * shadowed frame whose Scale and BackgroundColor bind to the item's Scale and Color, with a
 * centered label bound to info. Tapping it calls the owning page's InlineButtonTapped, so root
 * must be set before LoadDataTemplate runs.
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;
using teacher.module.Views;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.Views
{
	public partial class ExamPage : BaseContentPage
	{
		private sealed partial class QuestionIndexTemplate
		{
			internal ExamPage root;

			internal object LoadDataTemplate()
			{
				Frame frame = new Frame();
				frame.SetBinding(View.ScaleProperty, "Scale");
				frame.SetValue(Frame.HasShadowProperty, true);
				frame.SetValue(Frame.CornerRadiusProperty, 2f);
				frame.SetValue(View.WidthRequestProperty, 30d);
				frame.SetValue(View.HeightRequestProperty, 30d);
				frame.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(0));
				frame.SetBinding(View.BackgroundColorProperty, "Color");
				frame.SetValue(View.MinimumWidthRequestProperty, 30d);
				frame.SetValue(View.MinimumHeightRequestProperty, 30d);
				TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
				tapGestureRecognizer.SetValue(TapGestureRecognizer.NumberOfTapsRequiredProperty, 1);
				tapGestureRecognizer.Tapped += root.InlineButtonTapped;
				frame.GestureRecognizers.Add(tapGestureRecognizer);
				Label label = new Label();
				label.SetBinding(Label.TextProperty, "info");
				object style;
				// Looks in the page's own resources first, then in the application's; if neither
				// has MainText, style stays null and the label gets no style.
				if (!root.Resources.TryGetValue("MainText", out style) && Application.Current != null)
				{
					Application.Current.Resources.TryGetValue("MainText", out style);
				}
				((NavigableElement)label).Style = (Style)style;
				// These are local values, so they take priority over the same properties set by
				// the MainText style.
				label.SetValue(Label.FontSizeProperty, new FontSizeConverter().ConvertFromInvariantString("16"));
				label.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
				label.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
				frame.SetValue(ContentView.ContentProperty, label);
				return frame;
			}
		}
	}
}
