using System;
using Acr.UserDialogs;
using teacher.module.Services;
using teacher.module.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.Views{

    public partial class SettingsPage : BaseContentPage{

        private bool isAlertShowing = false;
        /// <summary>
        /// Runs on every slider move, including programmatic ones. Slider steps 1..20 map to block
        /// sizes of five times the step, so step 4 stores 20.
        /// </summary>
        private async void QuestionBlockSizeOnValueChanged(object sender, ValueChangedEventArgs e){
            var newBlock = (int)Math.Round(e.NewValue);
            if(!Prefs.IsFullVersion()) {
                // Only a move away from the stored size prompts non-subscribers. The slider itself
                // is not reset, so it keeps the rejected position.
                if((newBlock == qBlocks.Maximum ? -1 : newBlock*5) != Prefs.questionBlockSize){
                    // The flag stops repeated drag events from stacking several alerts.
                    if(!isAlertShowing){
                        isAlertShowing = true;
                        await UserDialogs.Instance.AlertAsync("OnlyForSubscribers", "Limited Feature", "OK");
                        isAlertShowing = false;
                    }
                }
                return;
            }
            // The top step stores -1 instead of 100 and is shown as "NLimit".
            Prefs.questionBlockSize = newBlock == qBlocks.Maximum ? -1 : newBlock * 5;
            
            
			if(Prefs.questionBlockSize >= 0){
                this.questionBlockSize = Prefs.questionBlockSize + "";
            } else {
                this.questionBlockSize = "NLimit";
            }
            questionBlockSizeLabel.Text = "Index should be reloaded when changing question block size\n" + this.questionBlockSize;
            
        }
    }
}
