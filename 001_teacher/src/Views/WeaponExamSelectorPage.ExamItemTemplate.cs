/*
 * Builds, in code, one list item view for the page: a flat frame holding a horizontal row with two
 * small circle icons and a detail label. The row's tap is routed to the owning page's ClickItem,
 * so `root` must be set before `LoadDataTemplate` runs. Icon visibility, label text and font size
 * all come from bindings on the item's binding context. Styles are found by `FindResource`, which
 * checks the `parentValues` elements first and then the application resources.
 */
namespace teacher.Views {
    using Newtonsoft.Json;
    using Xamarin.CommunityToolkit.Converters;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    public partial class WeaponExamSelectorPage : teacher.module.Views.BaseContentPage {
        
        private sealed partial class ExamItemTemplate {
            /// <summary>
            /// Searched in array order by FindResource. Entries that are not VisualElements, or
            /// that have no Resources, are skipped.
            /// </summary>
            internal object[] parentValues;
            internal WeaponExamSelectorPage root;

            /// <summary>
            /// Each call builds a new, independent view tree and returns the outer Frame.
            /// </summary>
            internal object LoadDataTemplate() {
                Frame frame = new Frame();
                // If the key is not found, FindResource returns null, and casting null to Style
                // leaves the default styling.
                frame.Style = (Style)FindResource("Box.Flat");
                frame.Padding = new Thickness(0);
                frame.Margin = new Thickness(0);

                StackLayout stack = new StackLayout();
                stack.Orientation = StackOrientation.Horizontal;
                stack.VerticalOptions = LayoutOptions.Center;
                stack.Spacing = 10d;
                stack.Padding = new Thickness(10);

                TapGestureRecognizer tap = new TapGestureRecognizer();
                tap.NumberOfTapsRequired = 1;
                // The handler is attached to the stack, not the frame, so taps land on the padded
                // row area.
                tap.Tapped += root.ClickItem;
                stack.GestureRecognizers.Add(tap);

                Image greenCircle = new Image();
                greenCircle.Style = (Style)FindResource("Icon.CircleSmall");
                greenCircle.SetBinding(VisualElement.IsVisibleProperty, new Binding("Data.values.scoreLevel[NotNull].image"));
                greenCircle.Source = (ImageSource)((IMarkupExtension)new ImageResourceExtension { Source = "teacher.res.drawable.icon_circle_green_small.png" }).ProvideValue(null);
                greenCircle.HeightRequest = 20d;
                greenCircle.WidthRequest = 20d;
                greenCircle.HorizontalOptions = LayoutOptions.Center;
                greenCircle.VerticalOptions = LayoutOptions.Center;
                stack.Children.Add(greenCircle);

                Image grayCircle = new Image();
                grayCircle.Style = (Style)FindResource("Icon.CircleSmall");
                // The converter negates the bound value, so this gray icon shows only when the
                // bound value is false.
                grayCircle.SetBinding(VisualElement.IsVisibleProperty, new Binding("Data.values.scoreLevel[InList]", converter: new InvertedBoolConverter()));
                grayCircle.Source = (ImageSource)((IMarkupExtension)new ImageResourceExtension { Source = "teacher.res.drawable.icon_circle_gray_small.png" }).ProvideValue(null);
                grayCircle.HeightRequest = 20d;
                grayCircle.WidthRequest = 20d;
                grayCircle.HorizontalOptions = LayoutOptions.Center;
                grayCircle.VerticalOptions = LayoutOptions.Center;
                stack.Children.Add(grayCircle);

                Label caption = new Label();
                caption.SetBinding(Label.TextProperty, new Binding("Data.values.scoreLevel[Null].image"));
                caption.Style = (Style)FindResource("Text.DetailLine");
                caption.VerticalTextAlignment = TextAlignment.Start;
                // Font size follows a binding-context path instead of a fixed value.
                caption.SetBinding(Label.FontSizeProperty, new Binding("Resource.FontSizeSmall"));
                stack.Children.Add(caption);

                frame.Content = stack;
                return frame;
            }

            /// <summary>
            /// Lookup order: each parent element's dictionary in turn, then
            /// Application.Current.Resources. The first match wins.
            /// </summary>
            private object FindResource(string key) {
                if (parentValues != null) {
                    foreach (object parent in parentValues) {
                        if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out object value))
                            return value;
                    }
                }
                if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out object appValue))
                    return appValue;
                // Reached when neither source has the key, or when no application or resources
                // exist.
                return null;
            }
        }
    }
}
