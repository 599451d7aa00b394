using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.module.Views
{
    /// <summary>
    /// Shown while an ad loads. With a timer it counts down the seconds the load may take. The
    /// ad flow that pushed it also closes it, so back does nothing here.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdsLoadingPage : BaseContentPage
    {
        int m_secondsLeft;

        public string timeLeftText => m_secondsLeft > 0 ? "Осталось " + m_secondsLeft + " с" : "";

        public AdsLoadingPage() : this(0)
        {
        }

        public AdsLoadingPage(int waitTimer)
        {
            InitializeComponent();
            m_secondsLeft = waitTimer;
            BindingContext = this;
            if (waitTimer > 0)
            {
                Device.StartTimer(TimeSpan.FromSeconds(1), () =>
                {
                    m_secondsLeft--;
                    OnPropertyChanged(nameof(timeLeftText));
                    return m_secondsLeft > 0;
                });
            }
        }

        protected override bool OnBackButtonPressed()
        {
            return true;
        }
    }
}
