/*
 * Builds the view for one carousel indicator item: a small 30 by 30 frame holding a centred label
 * with the item's number. The frame's scale and colour come from the item, and taps are forwarded
 * to the owning page's handler.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using teacher.module.Controls;
using teacher.module.ViewModels;

namespace teacher.Views
{
    public partial class CarouselPage : teacher.module.Views.BaseContentPage
    {
        private sealed partial class TabTemplate
        {
            /// <summary>
            /// Must be set before LoadDataTemplate runs, because the tap handler is read from it.
            /// </summary>
            internal CarouselPage root;

            /// <summary>
            /// Each call creates a new recognizer, label and frame, so no view objects are shared
            /// between items.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var tapGesture = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                // The sender passed to MoveTo_Clicked is the Frame this recognizer is attached
                // to, and its BindingContext is the tapped item.
                tapGesture.Tapped += root.MoveTo_Clicked;

                var caption = new Label
                {
                    Style = (Style)Application.Current.Resources["CAROUSEL_INDICATOR_TEXT"],
                    FontSize = 19,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center
                };
                caption.SetBinding(Label.TextProperty, new Binding("number"));

                var circle = new Frame
                {
                    HasShadow = true,
                    CornerRadius = 2,
                    WidthRequest = 30,
                    HeightRequest = 30,
                    Padding = 0,
                    MinimumWidthRequest = 30,
                    MinimumHeightRequest = 30,
                    GestureRecognizers = { tapGesture },
                    Content = caption,
                };
                // Scale and colour are bound instead of set, so item property changes restyle the
                // frame in place.
                circle.SetBinding(VisualElement.ScaleProperty, new Binding("scale"));
                circle.SetBinding(VisualElement.BackgroundColorProperty, new Binding("color"));

                return circle;
            }
        }
    }
}
