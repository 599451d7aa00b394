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
        /// <summary>
        /// Closes the open topic: clearing title hides the close button (IsNotNullOrEmptyConverter)
        /// and clearing topic empties the listed topics.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            root.title = null;
            root.tema = null;
            root.topic = null;
            root.TabIsVisible = false;
            // Vibration runs off the UI thread, so the handler returns at once.
            Task.Factory.StartNew(async () =>
            {
                teacher.module.Services.HapticFeedbackService.Effect();
                await Task.Run(() => { System.Threading.Thread.Sleep(150); });
            });
        }
    }
}
