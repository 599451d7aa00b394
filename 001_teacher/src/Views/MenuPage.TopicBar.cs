using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Rg.Plugins.Popup.Services;
using Acr.UserDialogs;

namespace teacher.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MenuPage : INotifyPropertyChanged
    {
        // The topic bar of MenuPage.xaml binds these; nothing opens a topic, so the bar stays hidden.
        MenuPage root => this;
        public string title { get => _title; set => SetProperty(ref _title, value); } string _title;
        public string tema { get => _tema; set => SetProperty(ref _tema, value); } string _tema;
        public System.Collections.IEnumerable topic { get => _topic; set => SetProperty(ref _topic, value); } System.Collections.IEnumerable _topic;
        public bool TabIsVisible { get => _tabIsVisible; set => SetProperty(ref _tabIsVisible, value); } bool _tabIsVisible;

        /// <summary>
        /// Tapping resets all four bound values to empty or false, then triggers haptic feedback
        /// without making the tap handler wait for it.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Assigning through the setters rather than the backing fields lets SetProperty handle
            // each change, which the topic bar's bindings rely on.
            root.title = null;
            root.tema = null;
            root.topic = null;
            root.TabIsVisible = false;
            // The outer task is never awaited, so the handler returns at once while the haptic
            // effect and the 150 ms pause run on a pool thread.
            Task.Factory.StartNew(async () =>
            {
                teacher.module.Services.HapticFeedbackService.Effect();
                await Task.Run(() => { System.Threading.Thread.Sleep(150); });
            });
        }
    }
}
