using System;
using teacher.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.module.Views
{
    /// <summary>
    /// The full-version offer after an ad. It can be closed once its timer (seconds) has run out;
    /// the ad flow waits until it is gone.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BuyFullPage : BaseContentPage
    {
        int secondsLeft;

        public BuyFullPage(int timer)
        {
            InitializeComponent();
            secondsLeft = timer;
            ShowSeconds();
            if (secondsLeft > 0)
            {
                Device.StartTimer(TimeSpan.FromSeconds(1), () =>
                {
                    secondsLeft--;
                    ShowSeconds();
                    return secondsLeft > 0;
                });
            }
        }

        void ShowSeconds()
        {
            closeButton.IsEnabled = secondsLeft <= 0;
            closeButton.Text = secondsLeft > 0 ? $"Закрыть ({secondsLeft})" : "Закрыть";
        }

        protected override bool OnBackButtonPressed()
        {
            return secondsLeft > 0 || base.OnBackButtonPressed();
        }

        async void CloseClicked(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
        }

        /// <summary>
        /// The offer closes first, so the ad flow goes on, and the user page with the purchase
        /// opens over the app.
        /// </summary>
        async void BuyClicked(object sender, EventArgs e)
        {
            var navigation = Application.Current.MainPage.Navigation;
            await Navigation.PopModalAsync();
            await navigation.PushModalAsync(new NavigationPage(new UserPage()));
        }
    }
}
