/*
 * Lets the user describe a problem with a question item and sends it, together with app and item
 * details, as one query-style string through Analytics.ReportMessage. The page binds to itself so
 * its view can show the disclaimer. Sending cleans the entered text, closes without sending when
 * nothing is left, and otherwise shows a loading indicator, awaits the report and alerts when the
 * result is blank.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Rg.Plugins.Popup.Services;

using Acr.UserDialogs;
using Newtonsoft.Json;
using Xamarin.CommunityToolkit.Extensions;

using teacher.module.Models;
using teacher.module.Services;
using Newtonsoft.Json.Linq;

namespace teacher.module.Views
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BugReport : BaseContentPage
    {
        QuestionItem item;

        public BugReport(QuestionItem item)
        {
            InitializeComponent ();
            this.item = item;
            disclaimer = ProjectSettings.bugReportDisclaimer;
            BindingContext = this;
        }

        string discl;
        public string disclaimer
        {
            set
            {
                discl = value;
                // Raising the change lets the bound view pick up a disclaimer that changes after
                // binding.
                OnPropertyChanged(nameof(disclaimer));
            }
            get
            {
                return discl;
            }
        }

        async void SendBtn_Tapped(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(descriptionEntry.Text))
            {
                Navigation.PopModalAsync();
            }
            else
            {
                // Strips characters such as & and ; that could split or break the key=value pairs;
                // "&" is turned into a space and "%" is dropped first, so "a&b%c;" becomes "a bc".
                var re = new Regex("[;\\\\/:*?\"<>|&']");
                var des = re.Replace(descriptionEntry.Text.Replace("&", " ").Replace("%", ""), "").Trim();
                // Empty metadata is sent as "{}".
                string metaDatas = !string.IsNullOrEmpty(metaDataEntry.Text) ? re.Replace(metaDataEntry.Text.Replace("&", " ").Replace("%", ""), "").Trim() : "{}";
                // Text made only of stripped characters, such as "???", ends up empty and is not
                // sent.
                if (string.IsNullOrEmpty(des))
                {
                    Navigation.PopModalAsync();
                }
                else
                {
                    UserDialogs.Instance.ShowLoading ("");
                    string reportingCode = await Analytics.ReportMessage (
                        "Version=" + VersionTracking.CurrentVersion +
                        "&UserUuid=" + string.Format("{0}", Prefs.GetCacheVersion()) +
                        "&Id=" + item.id +
                        "&Category=" + item.categoryWithType +
                        "&Course=" + item.question +
                        "&puid=" + metaDatas +
                        "&msg=" + des);

                    UserDialogs.Instance.HideLoading ();

                    await Task.Yield();
                    // A null, empty or whitespace-only result is treated as a failed send.
                    if (string.IsNullOrEmpty(reportingCode) || string.IsNullOrEmpty(reportingCode.Trim()))
                        await UserDialogs.Instance.AlertAsync("There was a problem sending your message.", "Error", "OK");

                    await Navigation.PopModalAsync();
                }
            }
        }

        void CancelBtn_Tapped(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
        }
    }
}
