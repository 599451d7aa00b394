/*
 * Code-behind for a Xamarin.Forms account and purchase page that is its own binding context, so
 * the XAML binds directly to its flags and price strings. The constructor seeds those values from
 * Prefs, AppConfig.current and the platform, then subscribes to session and config change events,
 * and requests prices when fast buying is enabled. Control handlers check and submit login data,
 * open mail, market or support links, and start the purchase or restore flow. Each handler that
 * leaves the page either pops the modal stack or opens the root menu flyout.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using teacher.module;
using teacher.module.Models;
using teacher.module.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static teacher.Services.ClientExtensions;

namespace teacher.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserPage : module.Views.BaseContentPage, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the bindable properties below; change them through the properties so
        /// that bound controls receive a PropertyChanged notification.
        /// </summary>
        private bool _showMailOptions;
        private string _login = "";
        private string _password = "";
        private AppPrice _starterPack = null;
        private bool _activated = false;
        private bool _hasDiscont = false;
        private bool _useFastBuy = false;
        private bool _isPlayMarket = false;
        private bool _backVisible = false;

        private string _starterPackString = "";
        private string _starterPackCounter = "";
        /// <summary>
        /// Starts at Const.min_price, the same value the constructor assigns again after init().
        /// </summary>
        private string _priceString = Const.min_price;
        private string _basePriceString = null;
        private string _discountPriceString = null;

        /// <summary>
        /// Every setter raises OnPropertyChanged on each assignment, even when the value is
        /// unchanged, so bound controls re-read the value every time.
        /// </summary>
        public bool showMailOptions
        {
            get
            {
                return _showMailOptions;
            }
            set
            {
                _showMailOptions = value;
                OnPropertyChanged(nameof(showMailOptions));
            }
        }
        public bool activated
        {
            get
            {
                return _activated;
            }
            set
            {
                _activated = value;
                OnPropertyChanged(nameof(activated));
            }
        }
        public bool hasDiscont
        {
            get
            {
                return _hasDiscont;
            }
            set
            {
                _hasDiscont = value;
                OnPropertyChanged(nameof(hasDiscont));
            }
        }
        public bool useFastBuy
        {
            get
            {
                return _useFastBuy;
            }
            set
            {
                _useFastBuy = value;
                OnPropertyChanged(nameof(useFastBuy));
            }
        }
        public bool isPlayMarket
        {
            get
            {
                return _isPlayMarket;
            }
            set
            {
                _isPlayMarket = value;
                OnPropertyChanged(nameof(isPlayMarket));
            }
        }
        public bool backVisible
        {
            get
            {
                return _backVisible;
            }
            set
            {
                _backVisible = value;
                OnPropertyChanged(nameof(backVisible));
            }
        }
        public string starterPackString
        {
            get
            {
                return _starterPackString;
            }
            set
            {
                _starterPackString = value;
                OnPropertyChanged(nameof(starterPackString));
            }
        }
        public string starterPackCounter
        {
            get
            {
                return _starterPackCounter;
            }
            set
            {
                _starterPackCounter = value;
                OnPropertyChanged(nameof(starterPackCounter));
            }
        }
        public string priceString
        {
            get
            {
                return _priceString;
            }
            set
            {
                _priceString = value;
                OnPropertyChanged(nameof(priceString));
            }
        }
        public string basePriceString
        {
            get
            {
                return _basePriceString;
            }
            set
            {
                _basePriceString = value;
                OnPropertyChanged(nameof(basePriceString));
            }
        }
        public string discountPriceString
        {
            get
            {
                return _discountPriceString;
            }
            set
            {
                _discountPriceString = value;
                OnPropertyChanged(nameof(discountPriceString));
            }
        }
        /// <summary>
        /// InitializeComponent runs first so the XAML elements exist. BindingContext is set only
        /// after the values are seeded, so the bindings read the final initial state when they
        /// attach.
        /// </summary>
        public UserPage()
        {
            InitializeComponent();
            backVisible = false;
            activated = Prefs.IsFullVersion();
            showMailOptions = false;
            // True only on Android and only when the config carries a non-empty discontString.
            hasDiscont = isAndroid && !string.IsNullOrEmpty((AppConfig.current.discontString));
            // True on Android builds that are not RuStore builds.
            isPlayMarket = isAndroid && !ProjectSettings.isRuStore;
            init();
            priceString = Const.min_price;
            basePriceString = null;
            discountPriceString = null;
            BindingContext = this;
            // Removing the handler before adding it keeps this instance subscribed at most once to
            // the static event.
            Prefs.onSessionChanged -= onSessionChanged;
            Prefs.onSessionChanged += onSessionChanged;
            // Outside Android this is always true; on Android it follows the config flag. For
            // example, on iOS with useFastBuy off in the config, it still evaluates to true.
            useFastBuy = !isAndroid || AppConfig.current.useFastBuy;
            if(useFastBuy) {
				GetPriceAsync(false);
            }
            AppConfig.onChanged -= OnConfigChanged;
            AppConfig.onChanged += OnConfigChanged;
        }
        /// <summary>
        /// Unlike the constructor, this takes c.useFastBuy as is, with no platform check, and
        /// requests prices on every config change, passing true here instead of false.
        /// </summary>
        private void OnConfigChanged(AppConfig c) {
            useFastBuy = c.useFastBuy;
            GetPriceAsync(true);
		}
        /// <summary>
        /// The back control is shown only when the page sits on a non-empty modal stack.
        /// </summary>
        protected override void OnAppearing() {
            base.OnAppearing();
            backVisible = Navigation.ModalStack.Count > 0;
        }
        /// <summary>
        /// Detaches this page's handlers from the static Prefs and AppConfig events.
        /// </summary>
        ~UserPage()
        {
            Prefs.onSessionChanged -= onSessionChanged;
            AppConfig.onChanged -= OnConfigChanged;
        }
        /// <summary>
        /// The message text is ignored; the handler only re-reads the full-version state.
        /// </summary>
        private void onSessionChanged(string message)
        {
            activated = Prefs.IsFullVersion();
        }
        /// <summary>
        /// The checks run in order: a missing '@' fails first, then a login or password shorter
        /// than 3 characters or containing any listed character. For example, "a@" fails the login
        /// length check, and "a b@x" fails because the list includes a space.
        /// </summary>
        private async Task setSession(bool force)
        {
            var chars = " \"<>{}()#$%^`';:,\\[]";
            int loInvalid = _login?.IndexOfAny(chars.ToCharArray()) ?? -1;
            int paInvalid = _password?.IndexOfAny(chars.ToCharArray()) ?? -1;
            if (_login?.Contains("@") == false)
            {
                await showMessage(AppTools.getLocalized(LangKeys.enterValidEmail));
                return;
            }
            else if(_login?.Length < 3 || loInvalid>=0)
            {
                await showMessage(AppTools.getLocalized(LangKeys.containsIncorrectCharsLogin));
                return;
            }
            else if (_password?.Length < 3 || paInvalid>=0)
            {
                await showMessage(AppTools.getLocalized(LangKeys.containsIncorrectCharsPass));
                return;
            }
            var r = await api.Requests.LogIn(_login, _password);
            // Success requires a non-null response with ok set and a token. The activated flag is
            // then re-read from Prefs rather than taken from the response.
            if(r != null && r.ok && r.token != null)
            {
                activated = Prefs.IsFullVersion();
                showMailOptions = false;
                await UserDialogs.Instance.AlertAsync(AppTools.getLocalized(LangKeys.sessionChanged));
            }
            else
            {
                await showMessage(AppTools.getLocalized(LangKeys.incorrectData));
            }
        }
        /// <summary>
        /// Opens the link stored in Const.mailGroup.
        /// </summary>
        private void MailGroupSelected(object sender, EventArgs e)
        {
            OpenURL(Const.mailGroup);
        }
        /// <summary>
        /// With fast buy off, the user is told an update will be installed and is sent to the
        /// market link, and the method returns before the thank-you flow. Otherwise the flag is
        /// refreshed, two alerts are shown, and the root menu flyout opens.
        /// </summary>
        private async void onStarterPackBought(object sender, EventArgs e)
        {
            if (!useFastBuy)
			{
				await showMessage(AppTools.getLocalized(LangKeys.willInstallUpdate));
				forcePmUpdate();
				return;
			}
            await showMessage(AppTools.getLocalized(LangKeys.thanksForBuying));
            activated = Prefs.IsFullVersion();
            await Acr.UserDialogs.UserDialogs.Instance.AlertAsync(AppTools.getLocalized(LangKeys.notUsingStarterPack));
            MenuPage.rootPage.IsPresented = true;
        }
        /// <summary>
        /// Shows msg in a single alert and completes when the user dismisses it.
        /// </summary>
        private async Task showMessage(string msg) {
			await Acr.UserDialogs.UserDialogs.Instance.AlertAsync(msg);
		}
        /// <summary>
        /// The alert is not awaited, so the method returns as soon as the alert is shown.
        /// </summary>
        private void onPurchased()
        {
            activated = Prefs.IsFullVersion();
            UserDialogs.Instance.AlertAsync("Purchase completed");
        }
		/// <summary>
		/// Shows the support address as the text of an alert.
		/// </summary>
		private async void onSupportRequest(object sender, EventArgs e)
        {
			await showMessage("support@learning-app.example");
        }
        private void onContactsUsRequest(object sender, EventArgs e)
        {
			OpenContactsUs();
		}
        /// <summary>
        /// The trimmed value is held only in _login, which setSession reads; the password field is
        /// handled the same way below.
        /// </summary>
        private void onLoginTextChanged(object sender, TextChangedEventArgs e)
        {
            _login = e.NewTextValue.Trim();
        }
        private void onPasswordTextChanged(object sender, TextChangedEventArgs e)
        {
            _password = e.NewTextValue.Trim();
        }
        /// <summary>
        /// Pops the top modal page when one exists; otherwise it reveals the root menu.
        /// </summary>
        private void closePage(object sender, EventArgs e)
        {
			if(Navigation.ModalStack.Count > 0)
			{
                Navigation.PopModalAsync();
            }
            else
            {
                MenuPage.rootPage.IsPresented = true;
            }
		}
        /// <summary>
        /// Runs only when the request succeeds and returns support data. The prompt text combines
        /// the localized error code, the current UTC time and two localized hints.
        /// </summary>
        private async void sendCod(object sender, EventArgs e)
        {
            var r = await api.Requests.GetSupportData();
            if(r.ok && r.support_data != null) {
                string msg = AppTools.getLocalized(LangKeys.error) + ": " + r.support_data.error_code;
                msg += "\n" + AppTools.getLocalized(LangKeys.time) + ": " + DateTime.UtcNow;
                  msg += AppTools.getLocalized(LangKeys.likeProblemWithActivate);
                  msg += "\n" + AppTools.getLocalized(LangKeys.pleaseDescribeMoreAboutProblem);
                  var re = await UserDialogs.Instance.PromptAsync(msg);
                // If the user confirms, the text typed into the prompt becomes the body of the
                // support email.
                if (re.Ok)
                {
                    openMailTo(
                            "support@learning-app.example",
                            "Fix me!",
                            re.Text
                        );
				}
            }
        }
        /// <summary>
        /// Runs only when the teacher service reports an expired state. On Android with fast buy it
        /// opens the in-app purchase page; otherwise it leaves the page after mailToContactsUs
        /// returns true.
        /// </summary>
        private async void restoreAccess(object sender, EventArgs e)
        {
            if (TeacherService.expired)
            {
                if (useFastBuy && isAndroid) {
                    await doFastRefund();
                } else       
                if (mailToContactsUs())
                {
                    // backVisible reflects the modal stack count from OnAppearing, so a true value
                    // means a modal page can be popped.
                    if (backVisible == true)
                    {
                        await Navigation.PopModalAsync();
                    }
                    else
                    {
                        MenuPage.rootPage.IsPresented = true;
                    }
                }
            }
                }
        /// <summary>
        /// Uses inModalStack(this) instead of the stack count. Outside a modal stack it casts the
        /// application's main page to MainPage and opens its flyout.
        /// </summary>
        private void onCloseRequest(object sender, EventArgs e)
        {
            if (Services.ClientExtensions.inModalStack(this))
            {
                Navigation.PopModalAsync();
                return;
            }
            (Application.Current.MainPage as MainPage).IsPresented = true;
        }
        /// <summary>
        /// The starter pack text is copied once from the current config; OnConfigChanged does not
        /// refresh it.
        /// </summary>
        private void init()
        {
            starterPackString = AppConfig.current.starterPackString;
        }
        /// <summary>
        /// Opens ProjectSettings.androidMarketURL.
        /// </summary>
        private void forcePmUpdate()
        {
            OpenURL(ProjectSettings.androidMarketURL);
        }
        /// <summary>
        /// The await covers only pushing the InAppBuy page, which is built with the config's scode;
        /// it does not wait for the purchase to finish.
        /// </summary>
        private async Task doFastRefund()
        {
            // On Android the fast purchase goes through InAppBuy, which also checks a saved order.
            await Navigation.PushModalAsync(new module.Views.InAppBuy(AppConfig.current.scode));
        }
    }
}
