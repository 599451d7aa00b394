/*
 * Builds in code the row view for a category list: a horizontal layout with a side bar, two arrow
 * images and a vertical stack of labels, all bound to properties of the row's item. The bar and
 * name labels switch on IsSelected and the arrows on IsExpanded, so one of each pair shows at a
 * time. Taps on either arrow or on the row go through separate tap recognizers to
 * CategoryCheckbox_OnClick. Styles are looked up by key, first in the page resources and then in
 * the application resources.
 */
using Xamarin.Forms;
using Xamarin.CommunityToolkit.Converters;
using Xamarin.CommunityToolkit.Effects;
using teacher.Config;

namespace teacher.module.Views
{
	public partial class MarathonCategorySelectorPage : BaseContentPage
	{
		/// <summary>
		/// Each call builds a new view tree. The bindings name only paths and no source, so they
		/// resolve against whatever BindingContext the returned row gets.
		/// </summary>
		object LoadDataTemplate()
        {
            var indicator = new StackLayout() {
                WidthRequest = 10,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // The bar is shown only while IsSelected is false, through the inverted converter.
            indicator.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSelected", converter: new InvertedBoolConverter()));

            // This image and collapsedImage share style, source and size and differ only in their
            // visibility binding, so a change to one's look should usually go to both.
            var expandedImage = new Image() {
                Style = FindStyle(teacher.Config.StyleClass.App_Theme_Image_Navigate),
                Source = ImageResource.Image_LeftArrow(Resources),
                HeightRequest = 20,
                WidthRequest = 20,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                GestureRecognizers = { CreateCategoryTapGesture() }
            };
            expandedImage.SetBinding(VisualElement.IsVisibleProperty, "IsExpanded");

            var collapsedImage = new Image() {
                Style = FindStyle(teacher.Config.StyleClass.App_Theme_Image_Navigate),
                Source = ImageResource.Image_LeftArrow(Resources),
                HeightRequest = 20,
                WidthRequest = 20,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                GestureRecognizers = { CreateCategoryTapGesture() }
            };
            // This is the inverse of the expandedImage binding: when IsExpanded is true,
            // expandedImage shows and this one hides, and when it is false the reverse.
            collapsedImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsExpanded", converter: new InvertedBoolConverter()));

            var selectedNameLabel = new Label()
            {
                FontAttributes = FontAttributes.Bold,
                Style = FindStyle(teacher.Config.StyleClass.App_Theme_RowGrid_Text),
                VerticalTextAlignment = TextAlignment.Center
            };
            // The bold label shows for selected items and nameLabel for the rest. Both bind the
            // same Name and FontSize, so only the weight changes on selection.
            selectedNameLabel.SetBinding(VisualElement.IsVisibleProperty, "IsSelected");
            selectedNameLabel.SetBinding(Label.TextProperty, "Name");
            selectedNameLabel.SetBinding(Label.FontSizeProperty, "FontSize");

            var nameLabel = new Label()
            {
                Style = FindStyle(teacher.Config.StyleClass.App_Theme_RowGrid_Text),
                VerticalTextAlignment = TextAlignment.Center
            };
            nameLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSelected", converter: new InvertedBoolConverter()));
            nameLabel.SetBinding(Label.TextProperty, "Name");
            nameLabel.SetBinding(Label.FontSizeProperty, "FontSize");

            var descriptionLabel = new Label()
            {
                Style = FindStyle(teacher.Config.StyleClass.App_Theme_RowGrid_Text),
                VerticalTextAlignment = TextAlignment.Center
            };
            // A null or empty Description hides the label, so it takes no room in the stack below
            // the name.
            descriptionLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Description", converter: new IsNotNullOrEmptyConverter()));
            descriptionLabel.SetBinding(Label.TextProperty, "Description");
            descriptionLabel.SetBinding(Label.FontSizeProperty, "DescriptionFontSize");

            // Zero spacing, padding and margin keep the name and description tightly stacked.
            var textLayout = new StackLayout()
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(0),
                Margin = new Thickness(0),
                Spacing = 0,
                Children = { selectedNameLabel, nameLabel, descriptionLabel }
            };

            var row = new StackLayout() {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Start,
                Spacing = 10,
                Padding = new Thickness(10),
                GestureRecognizers = { CreateCategoryTapGesture() },
                Children = { indicator, expandedImage, collapsedImage, textLayout }
            };
            // The row drops to half opacity while it is pressed.
            TouchEffect.SetPressedOpacity(row, 0.5);

            return row;
        }

        /// <summary>
        /// Each call returns a new recognizer, so every view gets its own instance, and every tap
        /// ends up in CategoryCheckbox_OnClick.
        /// </summary>
        TapGestureRecognizer CreateCategoryTapGesture()
        {
            var tapGesture = new TapGestureRecognizer() { NumberOfTapsRequired = 1 };
            tapGesture.Tapped += CategoryCheckbox_OnClick;
            return tapGesture;
        }

        Style FindStyle(string key)
        {
            // Page resources are checked first, so a page-level entry overrides an
            // application-level one with the same key. The cast throws if the stored value is not
            // a Style.
            if (Resources.TryGetValue(key, out var value) || Application.Current.Resources.TryGetValue(key, out value))
                return (Style)value;
            // A key missing from both dictionaries gives null, which leaves the view without an
            // explicit style.
            return null;
        }
	}
}
