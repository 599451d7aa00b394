/*
 * Shows a popup message with either a plain label or HTML in a web view, an optional embedded
 * image, and either one dismiss control or a yes/no pair. The static Show methods build the page
 * and push it. The yes/no form then waits for the finished flag, which the confirm and dismiss
 * handlers set along with yesNoResult. Links tapped in the web view are passed to OpenURL instead
 * of loading inside the popup.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using teacher.module.Extensions;
using teacher.Services;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace teacher.module.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessagePage
    {
        private bool _showYesNo = false;
        public bool showYesNo
        {
            get
            {
                return _showYesNo;
            }
            set
            {
                _showYesNo = value;
                // Passing null signals that every property changed, so all bindings on the page,
                // caption included, read their values again.
                OnPropertyChanged(null);
            }
        }
        private string _caption;
        public string caption
        {
            get
            {
                return _caption;
            }
            set
            {
                _caption = value;
            }
        }

        public bool yesNoResult;
        public bool finished;

        public MessagePage(string title, string text, string image, bool useLabel)
        {
            InitializeComponent();
            caption = title;
            if (!string.IsNullOrEmpty(image))
            {
                // The resource name gets the module namespace as a prefix, so an image of
                // "logo.png" loads "teacher.module.logo.png" from the assembly holding
                // ImageResourceExtension.
                this.image.Source = ImageSource.FromResource("teacher.module." + image, typeof(ImageResourceExtension).GetTypeInfo().Assembly);
                this.image.IsVisible = true;
            }
            else
            {
                this.image.IsVisible = false;
            }
            if (useLabel)
            {
                this.label.Text = text;
                this.label.IsVisible = true;
                webView.IsVisible = false;
            }
            else
            {
                this.label.IsVisible = false;
                webView.IsVisible = true;
                webView.Source = new HtmlWebViewSource { Html = formatText(text, Device.RuntimePlatform == Device.Android ? 12 : 11) };
            }
            // Assigned after caption and the controls are set, so the bindings read the final
            // values.
            BindingContext = this;
            finished = false;
            yesNoResult = false;
        }
        string formatText(string text, int fontSize)
        {
            // Wraps everything from the first '<' onward in a span with the given size, the Open
            // Sans font and the white app color, and leaves text before it unstyled. For "Hi
            // <b>x</b>" at size 12 the result is "Hi <span
            // style='font-size:12px;...'><b>x</b></span>". Text with no '<' comes back unchanged
            // and unstyled.
            int start = text.IndexOf("<", 0);
            if (start != -1)
            {
                string head = text.Substring(0, start);
                string tail = text.Substring(start, text.Length - start);
                return head + "<span style='font-size:" + fontSize.ToString() + "px;font-family:\"Open Sans\";color:" + AppColor.WHITE.GetColor().ToHex() + "'>" + tail + "</span>";
            }
            else
            {
                return text;
            }
        }
        public static async Task Show(string title, string text, string image = null, bool useLabel = false, int heightRequest = 340)
        {
            var msg = new MessagePage(title, text, image, useLabel);
            msg.showYesNo = false;
            msg.webView.HeightRequest = heightRequest;
            // Returns once the popup is pushed and does not wait for the user to close it.
            await PopupNavigation.Instance.PushAsync(msg);
        }
        /// <summary>
        /// Every caller of closeDelay and canClose passes -1 and true: no delay, and the popup
        /// closes through its buttons.
        /// </summary>
        public static async Task<bool> Show(string title, string text, string yes, string no, int size = 340, bool useLabel = false, int closeDelay = -1, bool canClose = true)
        {
            var msg = new MessagePage(title, text, null, useLabel);
            msg.showYesNo = true;
            msg.yes.Text = yes;
            msg.no.Text = no;
            // A size of zero or below falls back to 340, which is the same height as the default.
            if (size > 0)
            {
                msg.webView.HeightRequest = size;
            }
            else
            {
                msg.webView.HeightRequest = 340;
            }
            await PopupNavigation.Instance.PushAsync(msg);
            // Polls until confirm or dismiss sets finished; Task.Yield only hands the thread back
            // between checks, so the loop never ends if the page is closed some other way.
            while (!msg.finished)
            {
                await Task.Yield();
            }
            return msg.yesNoResult;
        }
        void webView_Navigating(object sender, WebNavigatingEventArgs e)
        {
            // On Android every new-page navigation is sent out and cancelled. On other platforms
            // only URLs starting with "http" are, and the rest load in the web view.
            if (e.NavigationEvent == WebNavigationEvent.NewPage)
            {
                if (Device.RuntimePlatform == Device.Android || e.Url.StartsWith("http"))
                {
                    e.Url.OpenURL();
                    e.Cancel = true;
                }
            }
        }
        async void dismiss(object sender, System.EventArgs e)
        {
            // The single dismiss frame and the "no" frame both use it, so the plain message and a
            // "no" give the same false.
            yesNoResult = false;
            finished = true;
            await PopupNavigation.Instance.RemovePageAsync(this, true);
        }
        async void confirm(object sender, System.EventArgs e)
        {
            yesNoResult = true;
            // finished is set before the removal is awaited, so the polling Show returns true
            // without waiting for the close animation.
            finished = true;
            await PopupNavigation.Instance.RemovePageAsync(this, true);
        }
    }
}
