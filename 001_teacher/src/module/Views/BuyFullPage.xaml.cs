using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.module.Views
{
    /// <summary>
    /// Offers the full version after an ad. It can be closed once its timer (in seconds) has run
    /// out; buying goes through the order page (InAppBuy).
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BuyFullPage : BaseContentPage
    {
        int m_secondsLeft;

        public bool canClose => m_secondsLeft <= 0;

        public string closeText => canClose ? "Закрыть" : "Закрыть (" + m_secondsLeft + ")";

        public BuyFullPage(int timer)
        {
            InitializeComponent();
            m_secondsLeft = timer;
            BindingContext = this;
            if (timer > 0)
            {
                Device.StartTimer(TimeSpan.FromSeconds(1), () =>
                {
                    m_secondsLeft--;
                    OnPropertyChanged(nameof(canClose));
                    OnPropertyChanged(nameof(closeText));
                    return m_secondsLeft > 0;
                });
            }
        }

        async void OnBuyClicked(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new InAppBuy(null));
        }

        async void OnCloseClicked(object sender, EventArgs e)
        {
            if (canClose)
                await Navigation.PopModalAsync();
        }

        protected override bool OnBackButtonPressed()
        {
            if (canClose)
                Navigation.PopModalAsync();
            return true;
        }
    }
}
