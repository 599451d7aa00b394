/*
 * Runs a settings screen that mirrors stored preferences into bindable properties and writes every
 * change back to Prefs. The constructor reads the MockDataStore config and Prefs, sets each
 * slider, and calls the slider handlers itself so labels and the preview are built before any
 * input. It then makes the page its own BindingContext so XAML bindings see the properties. Tap
 * handlers flip one bool and copy it to Prefs, and slider handlers round the value, store it and
 * relabel. OnAppearing and OnDisappearing disable and then restore the root page's gestures on
 * iOS.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Security.Cryptography;
using teacher.module.Services;
using teacher.module.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using teacher.Services;
using teacher.module.Extensions;

namespace teacher.Views {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SettingsPage : BaseContentPage {
		/// <summary>
		/// Backing fields for the bound properties below; each setter raises OnPropertyChanged with
		/// its own property name so bound controls refresh.
		/// </summary>
		private bool __useFullCategories;
		private bool __useExamErrors;
		private bool __showRightAnswerInExamErrors;
		private bool __randomizeAnswers;
		private bool __scrollByVolumeButtons;
		private bool __autoSelectRightAnswer;
		private bool __autoScrollToComment;
		private string __questionBlockSize;
		private bool __autoFindNext;
		private bool __showLearningInMenu;
		private bool __cfgHasComments;
		private bool __showQuestionSettings;
		private bool __cfgHasImages;
		private bool __randomVisible;

		public bool useFullCategories { get => __useFullCategories; set { __useFullCategories = value; OnPropertyChanged(nameof(useFullCategories)); } }
		public bool useExamErrors { get => __useExamErrors; set { __useExamErrors = value; OnPropertyChanged(nameof(useExamErrors)); } }
		public bool showRightAnswerInExamErrors { get => __showRightAnswerInExamErrors; set { __showRightAnswerInExamErrors = value; OnPropertyChanged(nameof(showRightAnswerInExamErrors)); } }
		public bool randomizeAnswers { get => __randomizeAnswers; set { __randomizeAnswers = value; OnPropertyChanged(nameof(randomizeAnswers)); } }
		public bool scrollByVolumeButtons { get => __scrollByVolumeButtons; set { __scrollByVolumeButtons = value; OnPropertyChanged(nameof(scrollByVolumeButtons)); } }
		public bool autoSelectRightAnswer { get => __autoSelectRightAnswer; set { __autoSelectRightAnswer = value; OnPropertyChanged(nameof(autoSelectRightAnswer)); } }
		public bool autoScrollToComment { get => __autoScrollToComment; set { __autoScrollToComment = value; OnPropertyChanged(nameof(autoScrollToComment)); } }
		public string questionBlockSize { get => __questionBlockSize; set { __questionBlockSize = value; OnPropertyChanged(nameof(questionBlockSize)); } }
		public bool autoFindNext { get => __autoFindNext; set { __autoFindNext = value; OnPropertyChanged(nameof(autoFindNext)); } }
		public bool showLearningInMenu { get => __showLearningInMenu; set { __showLearningInMenu = value; OnPropertyChanged(nameof(showLearningInMenu)); } }
		public bool cfgHasComments { get => __cfgHasComments; set { __cfgHasComments = value; OnPropertyChanged(nameof(cfgHasComments)); } }
		public bool showQuestionSettings { get => __showQuestionSettings; set { __showQuestionSettings = value; OnPropertyChanged(nameof(showQuestionSettings)); } }
		public bool cfgHasImages { get => __cfgHasImages; set { __cfgHasImages = value; OnPropertyChanged(nameof(cfgHasImages)); } }
		public bool randomVisible { get => __randomVisible; set { __randomVisible = value; OnPropertyChanged(nameof(randomVisible)); } }

		public SettingsPage() {
			InitializeComponent();
			MockDataStore.ConfigurationItem c = DependencyService.Get<MockDataStore>().config;
			// randomVisible is false whenever the config's cfg carries the KEY_RANDOM_OPTIONS_ON
			// tag.
			randomVisible = !c.cfg.HasTag(Constants.KEY_RANDOM_OPTIONS_ON);
			cfgHasComments = c.hasComments;
			cfgHasImages = c.hasImages;
			iSize.Value = mainFontSize;
			i2Size.Value = secondaryFontSize;
			idSize.Value = imageSize;
			lSize.Value = literatureFontSize;
			// Setting Value to what the slider already holds raises no ValueChanged, so the
			// handler is called by hand with old equal to new to build the label and preview.
			lSize_ValueChanged(null, new ValueChangedEventArgs(lSize.Value, lSize.Value));
			// The slider position is the block size divided by 5, and -1 means all questions,
			// which takes the Maximum position. For example, 20 gives position 4.
			qBlocks.Value = Prefs.questionBlockSize == -1 ? qBlocks.Maximum : Prefs.questionBlockSize / 5f;
			// Besides the label, this call writes Prefs.questionBlockSize back and shows the
			// restart notice for three seconds when the page opens.
			qBlocks_ValueChanged(null, new ValueChangedEventArgs(qBlocks.Value, qBlocks.Value));
			cSlider.Value = Prefs.colorTheme;
			cSlider_ValueChanged(null, new ValueChangedEventArgs(cSlider.Value, cSlider.Value));
			useFullCategories = Prefs.useFullCategories;
			useExamErrors = Prefs.useExamErrors;
			showRightAnswerInExamErrors = Prefs.showRightAnswerInExamErrors;
			randomizeAnswers = Prefs.randomizeAnswers;
			scrollByVolumeButtons = Prefs.scrollByVolumeButtons;
			autoSelectRightAnswer = Prefs.autoSelectRightAnswer;
			autoScrollToComment = Prefs.autoScrollToComment;
			autoFindNext = Prefs.autoFindNext;
			showLearningInMenu = Prefs.showLearningInMenu;
			// Question settings are offered only when the config holds at least one item.
			showQuestionSettings = c.items.Count>0;
			// Set last, after every property holds its stored value, so bindings start from those
			// values.
			BindingContext = this;
		}

		protected override void OnAppearing() {
			base.OnAppearing();
			if (Device.RuntimePlatform == Device.iOS) {
				// Paired with OnDisappearing, which turns the gesture back on. Removing either
				// side would leave the root page's gesture state changed after leaving this page.
				MenuPage.rootPage.IsGestureEnabled = false;
			}
		}

		protected override void OnDisappearing() {
			base.OnDisappearing();
			if (Device.RuntimePlatform == Device.iOS) {
				MenuPage.rootPage.IsGestureEnabled = true;
			}
		}

		/// <summary>
		/// Each toggle handler follows this order: flip the property, which notifies the UI, then
		/// copy the new value into Prefs.
		/// </summary>
		private void fullCategories_OnTap(object c, EventArgs e) {
			useFullCategories = !useFullCategories;
			Prefs.useFullCategories = useFullCategories;
		}

		private void clearExamErrors_OnTap(object c, EventArgs e) {
			MenuPage.rootPage.NavigateFromMenu((int)MenuItemType.Browse);
		}

		private void usExamErrors_OnTap(object c, EventArgs e) {
			useExamErrors = !useExamErrors;
			Prefs.useExamErrors = useExamErrors;
		}

		private void showRightAnswerInExamErrors_OnTap(object c, EventArgs e) {
			showRightAnswerInExamErrors = !showRightAnswerInExamErrors;
			Prefs.showRightAnswerInExamErrors = showRightAnswerInExamErrors;
		}

		private void randomizeAnswers_OnTap(object c, EventArgs e) {
			randomizeAnswers = !randomizeAnswers;
			Prefs.randomizeAnswers = randomizeAnswers;
		}

		private void scrollByVolumeButtons_OnTap(object c, EventArgs e) {
			scrollByVolumeButtons = !scrollByVolumeButtons;
			Prefs.scrollByVolumeButtons = scrollByVolumeButtons;
		}

		private void lSize_ValueChanged(object c, ValueChangedEventArgs e) {
			// The label shows the size scaled by 1.4. For example, 15 is shown as 21 px.
			literatureFontSize = (int)Math.Round(e.NewValue);
			lSizeLabel.Text = $"Размер текста Достоинство в Моем Доме ({(int)Math.Round(literatureFontSize * 1.4f)} px):";
			// The preview page takes its text colour from Prefs.textColor and shows one fragment
			// in backgroundGradientColor1. The viewport meta fixes the scale at 1.0 so the px font
			// size is shown as is.
			litView.Source = new HtmlWebViewSource { Html = "<html><head><meta name='viewport' content='initial-scale=1.0'/></head>" + "<body><font color='" + Prefs.textColor.GetColor().ToHex() + "' style='margin:15px 5%;font-size:" + literatureFontSize.ToString() + "px; font-style:italic; font-family:\"Times New Roman\"'><b>" + "Дост&#260;в<font color='" + Prefs.backgroundGradientColor1.GetColor().ToHex() + "'>&#260;в&#8203;со</font>&#324;&#8203;трве в Моём Доме. Обуве онтхова." + "</b></font></body></html>" };
		}

		private void iSize_ValueChanged(object c, ValueChangedEventArgs e) {
			// The slider value is rounded to a whole size, and the label shows that number
			// unchanged.
			mainFontSize = (int)Math.Round(e.NewValue);
			iSizeValue.Text = $"{mainFontSize}";
		}

		private void i2Size_ValueChanged(object c, ValueChangedEventArgs e) {
			secondaryFontSize = (int)Math.Round(e.NewValue);
			i2SizeValue.Text = $"{secondaryFontSize}";
		}

		private void autoSelectRightAnswer_OnTap(object c, EventArgs e) {
			autoSelectRightAnswer = !autoSelectRightAnswer;
			Prefs.autoSelectRightAnswer = autoSelectRightAnswer;
		}

		private void autoScrollToComment_OnTap(object c, EventArgs e) {
			autoScrollToComment = !autoScrollToComment;
			Prefs.autoScrollToComment = autoScrollToComment;
		}

		private void idSizeChanged(object c, ValueChangedEventArgs e) {
			imageSize = (int)Math.Round(e.NewValue);
			double oldmin = idSize.Minimum;
			double oldmax = idSize.Maximum;
			// Shows the size as a percentage of the slider's range. With a minimum of 100, a
			// maximum of 300 and a value of 200, it shows 50.
			iDSizeValue.Text = $"{(int)Math.Round((imageSize - oldmin) / (float)(oldmax - oldmin) * 100)}";
		}

		/// <summary>
		/// Declared async void because it is an event handler. After the delay it clears the notice
		/// whatever the slider has done since.
		/// </summary>
		private async void qBlocks_ValueChanged(object c, ValueChangedEventArgs e) {
			// This is the inverse of the constructor's mapping. The Maximum position stores -1,
			// and any other position stores the position times 5, so position 4 stores 20.
			Prefs.questionBlockSize = Math.Round(e.NewValue) == qBlocks.Maximum ? -1 : ((int)Math.Round(e.NewValue)) * 5;
			string text = Prefs.questionBlockSize == -1 ? " - все вопросы" : $" {Prefs.questionBlockSize}";
			qBlockLabel.Text = "Кол-во вопросов в билете" + text + ":";
			errorMsg.Text = "Настройка вступит в силу после перезагрузки приложения.";
			await Task.Delay(3000);
			errorMsg.Text = "";
		}

		private void autoFindNext_OnTap(object c, EventArgs e) {
			autoFindNext = !autoFindNext;
			Prefs.autoFindNext = autoFindNext;
		}

		private void showLearningInMenu_OnTap(object c, EventArgs e) {
			showLearningInMenu = !showLearningInMenu;
			Prefs.showLearningInMenu = showLearningInMenu;
		}

		private void cSlider_ValueChanged(object c, ValueChangedEventArgs e) {
			Prefs.colorTheme = (int)Math.Round(e.NewValue);
			// Values 0 and 1 get their own names, and any other value gets the third name.
			cLabel.Text = "Цветовая тема " + (Prefs.colorTheme == 0 ? " Достоинство" : (Prefs.colorTheme == 1 ? " мрачная серая" : " светлая"));
		}

    }
}
