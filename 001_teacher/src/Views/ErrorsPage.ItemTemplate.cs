/*
 * Builds the card layout that ErrorsPage uses for each item in its list, and adds a constructor
 * that defaults the title. CreateItemTemplate returns a DataTemplate whose factory builds a padded
 * grid holding a styled frame around a vertical stack. The stack holds a header row with a title
 * and a right column for a status label or a tappable action area. Below the header come a
 * picture-with-text block and a text-only label. Every visual value comes from bindings on the
 * item's binding context, and styles are resolved through FindStyle. Taps on the card body go to
 * StackLayout_Tapped and taps on the action area go to QuestionFrame_Tapped.
 */
using teacher.Services;
using teacher.Views;
using Xamarin.CommunityToolkit.Converters;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;

namespace teacher.Views
{
    public partial class ErrorsPage : module.Views.BaseContentPage
    {
        /// <summary>
        /// Lets callers supply only a title, which has a default. It delegates to the
        /// three-argument constructor, passing null as the second argument and Mode.Errors as the
        /// mode.
        /// </summary>
        internal ErrorsPage(string title = "問題") : this(title, null, Mode.Errors)
        {
        }

        private DataTemplate CreateItemTemplate()
        {
            // The lambda runs once for each item the list creates a view for. Every card therefore
            // gets its own controls, gesture recognizers and converter instances, and FindStyle is
            // called again for each card.
            return new DataTemplate(() =>
            {
                var cardGrid = new Grid
                {
                    Padding = new Thickness(5),
                    Margin = new Thickness(0),
                    ColumnSpacing = 0,
                    RowSpacing = 0
                };

                // FindStyle returns null when no Style matches, and the frame then keeps its
                // default look.
                var frame = new Frame
                {
                    Margin = new Thickness(10, 0, 10, 0),
                    Padding = new Thickness(10, 0, 10, 0),
                    Style = FindStyle("")
                };

                var content = new StackLayout
                {
                    VerticalOptions = LayoutOptions.Start,
                    Spacing = 0,
                    Margin = new Thickness(0),
                    Padding = new Thickness(0)
                };
                // This recognizer covers the whole card body. The action area below has its own
                // recognizer, so taps there raise QuestionFrame_Tapped.
                var itemTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                itemTap.Tapped += StackLayout_Tapped;
                content.GestureRecognizers.Add(itemTap);

                // Header row
                var headerGrid = new Grid
                {
                    ColumnSpacing = 0,
                    RowSpacing = 0,
                    Padding = new Thickness(0, 10, 0, 0),
                    Margin = new Thickness(0)
                };
                // GridLengthTypeConverter parses the invariant string into a GridLength the same
                // way XAML parses a column width attribute.
                headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("") });
                headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("") });

                var titleLabel = new Label
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("")
                };
                Grid.SetColumn(titleLabel, 0);
                titleLabel.SetBinding(Label.TextProperty, "");
                titleLabel.SetBinding(Label.FontSizeProperty, "");
                titleLabel.Style = FindStyle("");
                headerGrid.Children.Add(titleLabel);

                var statusLabel = new Label
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString(""),
                    VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("")
                };
                Grid.SetColumn(statusLabel, 1);
                // InvertedBoolConverter flips the bound boolean, so this label is visible only
                // while the bound value is false.
                statusLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("", converter: new InvertedBoolConverter()));
                statusLabel.SetBinding(Label.TextProperty, "");
                statusLabel.SetBinding(Label.FontSizeProperty, "");
                statusLabel.Style = FindStyle("");
                headerGrid.Children.Add(statusLabel);

                var actionLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.End
                };
                actionLayout.SetBinding(VisualElement.IsVisibleProperty, "");
                // The action area goes into the same header column as statusLabel. Both occupy
                // that one cell and overlap when both are visible, so their visibility bindings
                // decide which one the user sees.
                Grid.SetColumn(actionLayout, 1);
                var actionTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                actionTap.Tapped += QuestionFrame_Tapped;
                actionLayout.GestureRecognizers.Add(actionTap);

                var actionLabel = new Label
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("")
                };
                actionLabel.SetBinding(Label.TextProperty, "");
                actionLabel.SetBinding(Label.FontSizeProperty, "");
                actionLabel.Style = FindStyle("");
                // A value set directly on the label takes precedence over the same property set by
                // its style.
                actionLabel.VerticalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("");
                actionLayout.Children.Add(actionLabel);

                var actionIcon = new Image
                {
                    Style = FindStyle(""),
                    Margin = new Thickness(0),
                    Source = (ImageSource)((Xamarin.Forms.Xaml.IMarkupExtension)new ImageResourceExtension { Source = "" }).ProvideValue(null),
                    Opacity = 0.5,
                    HeightRequest = 20,
                    WidthRequest = 20,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Start
                };
                actionLayout.Children.Add(actionIcon);

                headerGrid.Children.Add(actionLayout);
                content.Children.Add(headerGrid);

                // Picture with text, shown when a picture is set
                var pictureGrid = new Grid
                {
                    ColumnSpacing = 0,
                    RowSpacing = 0,
                    Padding = new Thickness(0, 2, 0, 10),
                    Margin = new Thickness(0)
                };
                // IsNotNullOrEmptyConverter yields true only for a non-null, non-empty value, so
                // an empty string hides this block just as null does.
                pictureGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("", converter: new IsNotNullOrEmptyConverter()));
                pictureGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("") });
                pictureGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("") });

                // CachedImage comes from FFImageLoading and caches the image it loads from the
                // bound source. AspectFill scales the image to cover the 75 by 75 request and
                // crops whatever overflows.
                var picture = new FFImageLoading.Forms.CachedImage
                {
                    Aspect = Aspect.AspectFill,
                    HeightRequest = 75,
                    WidthRequest = 75,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                Grid.SetColumn(picture, 0);
                picture.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, "");
                pictureGrid.Children.Add(picture);

                var pictureText = new Label
                {
                    Padding = new Thickness(10, 0, 10, 0),
                    VerticalOptions = LayoutOptions.Center
                };
                Grid.SetColumn(pictureText, 1);
                pictureText.SetBinding(Label.TextProperty, "");
                pictureText.Style = FindStyle("");
                pictureText.SetBinding(Label.FontSizeProperty, "");
                pictureGrid.Children.Add(pictureText);

                content.Children.Add(pictureGrid);

                // Text only, shown when no picture is set
                var plainText = new Label
                {
                    Padding = new Thickness(0, 0, 0, 10),
                    VerticalOptions = LayoutOptions.Center
                };
                // IsNullOrEmptyConverter makes the opposite test to the converter on pictureGrid,
                // so this label is visible only when its bound value is null or empty.
                plainText.SetBinding(VisualElement.IsVisibleProperty, new Binding("", converter: new IsNullOrEmptyConverter()));
                Grid.SetColumn(plainText, 1);
                plainText.SetBinding(Label.TextProperty, "");
                plainText.Style = FindStyle("");
                plainText.SetBinding(Label.FontSizeProperty, "");
                content.Children.Add(plainText);

                // The nesting is cardGrid, then frame, then content. The outer grid's padding of 5
                // spaces neighbouring cards apart, and the frame's 10-unit side margins inset the
                // card within that space.
                frame.Content = content;
                cardGrid.Children.Add(frame);
                return cardGrid;
            });
        }

        /// <summary>
        /// Searches the page's own Resources first and then the application's, so a page entry
        /// hides an application entry with the same key. The as-cast gives null when the entry
        /// exists but is not a Style. Null is also returned when neither dictionary has the key or
        /// Application.Current is null. Callers assign the result directly, which leaves the
        /// element without an explicit style.
        /// </summary>
        private Style FindStyle(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value as Style;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value as Style;
            return null;
        }
    }
}
