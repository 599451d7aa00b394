using System;
using Acr.UserDialogs;
using teacher.module.Services;
using teacher.module.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.Views{

    public partial class SettingsPage : BaseContentPage{

        /// <summary>
        /// Set while an alert is awaited, so repeated ValueChanged events during a drag don't stack
        /// more alerts; it is cleared once the alert is dismissed.
        /// </summary>
        private bool isAlertShowing = false;
        private async void QuestionBlockSizeOnValueChanged(object sender, ValueChangedEventArgs e){
            // Slider values are doubles, and rounding snaps them to a whole step, e.g. 3.6 becomes
            // 4.
            var newBlock = (int)Math.Round(e.NewValue);
            if(!Prefs.IsFullVersion()) {
                // Maps the step to the size it would store: the maximum step gives -1 and any
                // other step is multiplied by five (step 4 gives 20). The alert shows only when
                // that differs from the saved size.
                if((newBlock == qBlocks.Maximum ? -1 : newBlock*5) != Prefs.questionBlockSize){
                    if(!isAlertShowing){
                        isAlertShowing = true;
                        await UserDialogs.Instance.AlertAsync("OnlyForSubscribers", "Limited Feature", "OK");
                        isAlertShowing = false;
                    }
                }
                // Without the full version, nothing is stored or relabeled.
                return;
            }
            // qBlocks_ValueChanged stores the size (the top step as -1, shown here as "NLimit") and
            // updates its label.
            qBlocks_ValueChanged(sender, new ValueChangedEventArgs(e.OldValue, newBlock));
            
            
			if(Prefs.questionBlockSize >= 0){
                this.questionBlockSize = Prefs.questionBlockSize + "";
            } else {
                this.questionBlockSize = "NLimit";
            }
            questionBlockSizeLabel.Text = "Index should be reloaded when changing question block size\n" + this.questionBlockSize;
            
        }
    }
}
