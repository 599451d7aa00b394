using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.module.Views
{
    /// <summary>
    /// Shown while an ad loads; the ad flow pushes and pops it. Given the wait time, it counts
    /// down the seconds left.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdsLoadingPage : BaseContentPage
    {
        int secondsLeft;

        public AdsLoadingPage() : this(0)
        {
        }

        public AdsLoadingPage(int waitTimer)
        {
            InitializeComponent();
            secondsLeft = waitTimer;
            timerLabel.IsVisible = secondsLeft > 0;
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
            timerLabel.Text = $"Осталось: {secondsLeft} с";
        }
    }
}
