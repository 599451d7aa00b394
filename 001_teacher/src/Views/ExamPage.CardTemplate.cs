/*
 * Builds the exam card in code: a scrollable card whose controls bind by property name to whatever
 * binding context the returned tree receives. The card shows an image, question text, hint, note,
 * a list of options, and Next and Finish buttons. The constructor sets the page's binding context
 * to an ExamViewModel. LoadExamTemplate builds the card, gets its styles from GetStyle, and fills
 * the option rows through LoadOptionTemplate. Taps on the image, Next and Finish go to
 * OnImageTapped, OnNextTapped and OnFinishTapped.
 */
using Acr.UserDialogs;
using FFImageLoading.Forms;
using Rg.Plugins.Popup.Extensions;
using teacher.module;
using teacher.module.ViewModels;
using Xamarin.CommunityToolkit.Converters;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using teacher.module.Models;
using Newtonsoft.Json;
using teacher.module.Helpers;
using Ionic.Zip;
using teacher.module.Views;
using Plugin.InAppBilling;
using Plugin.StoreReview;

namespace teacher.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExamPage : BaseContentPage
    {
		public ExamPage()
		{
			InitializeComponent();

            // Keeps a view model that is already assigned and resolves one from
            // App.ServiceProvider only when the field is still null.
            examViewModel = this.examViewModel ?? App.ServiceProvider.GetService<ExamViewModel>();
            // Set after InitializeComponent, so the page's bindings resolve against this view
            // model.
            this.BindingContext = examViewModel;
		}

		private Style GetStyle(string key)
		{
			// Page resources are checked first, so a page-level style with the same key overrides
			// the application-wide one.
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return (Style)value;
			// If the key is in neither dictionary, the ResourceDictionary indexer throws
			// KeyNotFoundException; a value that is not a Style makes the cast throw.
			return (Style)Application.Current.Resources[key];
		}

		/// <summary>
		/// Each call returns a new element tree: root StackLayout, then ScrollView, then a
		/// StackLayout holding the card Frame, which holds the content stack.
		/// </summary>
		private object LoadExamTemplate()
		{
			var contentLayout = new StackLayout
			{
				Padding = new Thickness(0)
			};

			var imageLayout = new StackLayout
			{
				Padding = new Thickness(0),
				Margin = new Thickness(0)
			};
			// Binding the wrapper instead of the image hides the whole image row when
			// IsImageVisible is false.
			imageLayout.SetBinding(VisualElement.IsVisibleProperty, "IsImageVisible");

			var image = new CachedImage
			{
				Aspect = Aspect.AspectFit,
				Margin = new Thickness(0, 0, 0, 0)
			};
			image.SetBinding(CachedImage.SourceProperty, "ImageSource");
			// AspectFit fits the picture into the height that ImageHeight supplies.
			image.SetBinding(VisualElement.HeightRequestProperty, "ImageHeight");
			var imageTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			imageTap.Tapped += OnImageTapped;
			image.GestureRecognizers.Add(imageTap);
			imageLayout.Children.Add(image);
			contentLayout.Children.Add(imageLayout);

			var questionLabel = new Label
			{
				Style = GetStyle("QuestionLabelStyle"),
				FontAttributes = FontAttributes.Bold,
				Margin = new Thickness(0, 0, 0, 0)
			};
			questionLabel.SetBinding(Label.TextProperty, "QuestionText");
			questionLabel.SetBinding(Label.FontSizeProperty, "FontSize");
			contentLayout.Children.Add(questionLabel);

			var hintLayout = new StackLayout
			{
				Spacing = 0,
				Padding = new Thickness(0),
				Margin = new Thickness(0)
			};
			hintLayout.SetBinding(VisualElement.IsVisibleProperty, "IsHintVisible");

			var hintLabel = new Label
			{
				Style = GetStyle("HintLabelStyle"),
				Text = "Select an answer",
				HorizontalTextAlignment = TextAlignment.Center,
				Padding = new Thickness(0),
				Margin = new Thickness(0)
			};
			// The hint shows only when the enclosing IsHintVisible is true and IsAnswered is
			// false, so it disappears once an answer is chosen.
			hintLabel.SetBinding(VisualElement.IsVisibleProperty, "IsAnswered", converter: new InvertedBoolConverter());
			hintLabel.SetBinding(Label.FontSizeProperty, "HintFontSize");
			hintLayout.Children.Add(hintLabel);
			contentLayout.Children.Add(hintLayout);

			var noteLabel = new Label
			{
				Style = GetStyle("NoteLabelStyle"),
				Text = "Choose the correct answer",
				HorizontalTextAlignment = TextAlignment.Center,
				Padding = new Thickness(5)
			};
			noteLabel.SetBinding(VisualElement.IsVisibleProperty, "IsNoteVisible");
			noteLabel.SetBinding(Label.FontSizeProperty, "NoteFontSize");
			contentLayout.Children.Add(noteLabel);

			var optionsLayout = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				Spacing = 0,
				Padding = new Thickness(0),
				Margin = new Thickness(0)
			};
			// The ItemsSource binding makes one child row for each item in Options, and each row
			// is built by the template registered on the next line.
			optionsLayout.SetBinding(BindableLayout.ItemsSourceProperty, "Options");
			BindableLayout.SetItemTemplate(optionsLayout, new DataTemplate(LoadOptionTemplate));
			contentLayout.Children.Add(optionsLayout);

			var nextFrame = new Frame
			{
				Style = GetStyle("ButtonFrameStyle"),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				CornerRadius = 4f,
				Margin = new Thickness(0),
				Padding = new Thickness(15),
				HasShadow = Device.RuntimePlatform == Device.Android
			};
			// Next is hidden on the last question. Finish uses its own IsFinishVisible binding, so
			// whether one, both or neither button shows depends on the view model.
			nextFrame.SetBinding(VisualElement.IsVisibleProperty, "IsLastQuestion", converter: new InvertedBoolConverter());
			var nextTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			nextTap.Tapped += OnNextTapped;
			nextFrame.GestureRecognizers.Add(nextTap);

			var nextLabel = new Label
			{
				Style = GetStyle("ButtonLabelStyle"),
				Text = "Next",
				VerticalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness(0),
				Padding = new Thickness(0),
				FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalTextAlignment = TextAlignment.Center
			};
			nextFrame.Content = nextLabel;
			contentLayout.Children.Add(nextFrame);

			var finishFrame = new Frame
			{
				Style = GetStyle("SecondaryButtonFrameStyle"),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				CornerRadius = 4f,
				Margin = new Thickness(0),
				Padding = new Thickness(15),
				HasShadow = Device.RuntimePlatform == Device.Android
			};
			// A tap anywhere on the frame, not only on its label, calls OnFinishTapped.
			finishFrame.SetBinding(VisualElement.IsVisibleProperty, "IsFinishVisible");
			var finishTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			finishTap.Tapped += OnFinishTapped;
			finishFrame.GestureRecognizers.Add(finishTap);

			var finishLabel = new Label
			{
				Style = GetStyle("SecondaryButtonLabelStyle"),
				Text = "Finish",
				VerticalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness(0),
				Padding = new Thickness(0),
				FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalTextAlignment = TextAlignment.Center
			};
			finishFrame.Content = finishLabel;
			contentLayout.Children.Add(finishFrame);

			var cardFrame = new Frame
			{
				Style = GetStyle("CardFrameStyle"),
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness(12, 0, 12, 10),
				Padding = new Thickness(10, 10, 10, 10),
				Content = contentLayout
			};

			// Start alignment lets the card keep the height of its content inside the scroll view
			// instead of stretching.
			var cardLayout = new StackLayout
			{
				VerticalOptions = LayoutOptions.Start,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			cardLayout.Children.Add(cardFrame);

			var scrollView = new ScrollView
			{
				VerticalScrollBarVisibility = ScrollBarVisibility.Always,
				Padding = new Thickness(0, 5, 0, 10),
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Content = cardLayout
			};

			var rootLayout = new StackLayout
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			rootLayout.Children.Add(scrollView);
			return rootLayout;
		}
    }
}
