/*
 * Builds the row template for the selectable exam list on this page. Each row is a framed
 * horizontal stack with two check icons and a label bound to the item's Name. The item's
 * IsSelected decides which icon shows. A tap anywhere in the row goes to OnCheckboxSelection.
 * Styles come from FindResource, which checks the page's resources before the application's.
 */
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using teacher.module;
using teacher.module.Views;
using Xamarin.CommunityToolkit.Converters;
using Rg.Plugins.Popup.Extensions;
using Newtonsoft.Json;

namespace teacher.Views
{
    public partial class ExamSelectorPage : BaseContentPage
    {
        private DataTemplate CreateExamTemplate ()
        {
            // The factory runs once for each row it builds, so every row gets its own controls and
            // its own Tapped subscription.
            return new DataTemplate (() =>
            {
                var frame = new Frame
                {
                    Style = (Style)FindResource ("ExamFrameStyle")
                };

                var stack = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.Center,
                    Spacing = 10,
                    Padding = new Thickness (10, 10, 10, 10)
                };

                // The recognizer is attached to the whole stack rather than to an icon, so taps on
                // the label or the padding also trigger the selection handler.
                var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                tap.Tapped += OnCheckboxSelection;
                stack.GestureRecognizers.Add (tap);

                var selectedIcon = new Image
                {
                    Style = (Style)FindResource ("ExamIconStyle")
                };
                // The two images bind to the same IsSelected path with opposite values, so only
                // one shows at a time: true shows exam_selected and false shows exam_unselected.
                selectedIcon.SetBinding (VisualElement.IsVisibleProperty, "IsSelected");
                selectedIcon.Source = (ImageSource)new ImageResourceExtension { Source = "teacher.Images.exam_selected.png" }.ProvideValue (null);
                // Local values set here take precedence over any matching setters in
                // ExamIconStyle.
                selectedIcon.HeightRequest = 20;
                selectedIcon.WidthRequest = 20;
                selectedIcon.HorizontalOptions = LayoutOptions.Center;
                selectedIcon.VerticalOptions = LayoutOptions.Center;
                stack.Children.Add (selectedIcon);

                var unselectedIcon = new Image
                {
                    Style = (Style)FindResource ("ExamIconStyle")
                };
                unselectedIcon.SetBinding (VisualElement.IsVisibleProperty, new Binding ("IsSelected", converter: new InvertedBoolConverter ()));
                unselectedIcon.Source = (ImageSource)new ImageResourceExtension { Source = "teacher.Images.exam_unselected.png" }.ProvideValue (null);
                unselectedIcon.HeightRequest = 20;
                unselectedIcon.WidthRequest = 20;
                unselectedIcon.HorizontalOptions = LayoutOptions.Center;
                unselectedIcon.VerticalOptions = LayoutOptions.Center;
                stack.Children.Add (unselectedIcon);

                var title = new Label ();
                title.SetBinding (Label.TextProperty, "Name");
                title.Style = (Style)FindResource ("ExamLabelStyle");
                title.VerticalTextAlignment = TextAlignment.Center;
                // This font size is set after the style, so it overrides any font size the style
                // gives.
                title.FontSize = Device.GetNamedSize (NamedSize.Medium, typeof (Label));
                stack.Children.Add (title);

                frame.Content = stack;
                return frame;
            });
        }

        private object FindResource (string key)
        {
            // A key found in the page's resources shadows an application-level key with the same
            // name.
            if (Resources != null && Resources.TryGetValue (key, out var value))
                return value;
            // The ResourceDictionary indexer throws KeyNotFoundException when neither dictionary
            // holds the key.
            return Application.Current.Resources[key];
        }
    }
}
