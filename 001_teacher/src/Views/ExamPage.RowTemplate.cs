/*
 * Builds in code the row template for the exam page's list and handles item selection. Each row is
 * a grid around a one-unit separator above a padded label, bound to the row's item. Tapping a row
 * calls InlineButtonTapped. Styles come from FindStyle.
 */
using teacher.module.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.Views
{
    public partial class ExamPage : BaseContentPage
    {
        private void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Every selection shows the same fixed alert, whichever item is picked.
            DisplayAlert("XXX", "XX", "OK");
        }

        private DataTemplate CreateItemTemplate()
        {
            // The factory runs for each realized row, so rows never share views or tap
            // recognizers.
            return new DataTemplate(() =>
            {
                var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                tap.Tapped += InlineButtonTapped;

                var separator = new BoxView
                {
                    Margin = new Thickness(0),
                    HeightRequest = 1,
                    Style = FindStyle("SeparatorStyle")
                };

                var label = new Label
                {
                    MaxLines = 50,
                    Style = FindStyle("ItemLabelStyle")
                };
                // The row's item must expose Text, FontSize and BackgroundColor for these bindings
                // to resolve.
                label.SetBinding(Label.TextProperty, "Text");
                label.SetBinding(Label.FontSizeProperty, "FontSize");

                var content = new StackLayout
                {
                    Padding = new Thickness(5, 10, 5, 10)
                };
                content.SetBinding(VisualElement.BackgroundColorProperty, "BackgroundColor");
                content.Children.Add(label);

                var row = new StackLayout
                {
                    Padding = new Thickness(0),
                    Margin = new Thickness(0),
                    Spacing = 0
                };
                // Placed on the whole row stack, so taps on the separator or the label both fire.
                row.GestureRecognizers.Add(tap);
                row.Children.Add(separator);
                row.Children.Add(content);

                var grid = new Grid
                {
                    Padding = new Thickness(0),
                    Margin = new Thickness(0)
                };
                grid.Children.Add(row);

                return grid;
            });
        }

        private Style FindStyle(string key)
        {
            // Page resources take precedence over application ones. A key found in neither returns
            // null, leaving the default look, and a non-Style value under the key throws on the
            // cast.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (Style)value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return (Style)value;
            return null;
        }
    }
}
