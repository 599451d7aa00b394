// Stand-in for Acr.UserDialogs. Alerts, confirms and prompts go through the current page's
// DisplayAlert and DisplayPromptAsync (the current page is the top of the main page's modal stack,
// else the main page), so the host answers them. Loading and progress are a line on the screen:
// MessagingCenter "Screen.Loading" (sender type object, args the text), hidden with null.
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Acr.UserDialogs
{
    public enum MaskType
    {
        Black,
        Clear
    }

    public enum InputType
    {
        Default,
        Name
    }

    public class PromptResult
    {
        public PromptResult(bool ok, string text)
        {
            Ok = ok;
            Text = text;
        }

        public bool Ok { get; }
        public string Text { get; }
        public string Value => Text;
    }

    public interface IProgressDialog : IDisposable
    {
        string Title { get; set; }
        int PercentComplete { get; set; }
        void Show();
        void Hide();
    }

    public interface IUserDialogs
    {
        void Alert(string message, string title = null, string okText = null);
        Task AlertAsync(string message, string title = null, string okText = null);
        // The token is taken because a caller passes one (always null); a shown alert can't be
        // withdrawn here.
        Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null);
        Task<PromptResult> PromptAsync(string message, string title = null, string okText = null, string cancelText = null, string placeholder = "", InputType inputType = InputType.Default);
        void ShowLoading(string title = null);
        void HideLoading();
        IProgressDialog Loading(string title = null, Action onCancel = null, string cancelText = null, bool show = true, MaskType? maskType = null);
        IProgressDialog Progress(string title = null);
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; } = new UserDialogsImplementation();

        // The Android head passes its activity; the dialogs need none, since they go through the
        // Forms pages.
        public static void Init(object activity)
        {
        }
    }

    sealed class UserDialogsImplementation : IUserDialogs
    {
        const string okDefault = "OK";
        const string cancelDefault = "Cancel";
        ProgressDialog loading;

        static Page CurrentPage()
        {
            var main = Application.Current?.MainPage;
            return main?.Navigation.ModalStack.LastOrDefault() ?? main;
        }

        public void Alert(string message, string title = null, string okText = null) => AlertAsync(message, title, okText);

        public Task AlertAsync(string message, string title = null, string okText = null) =>
            Device.InvokeOnMainThreadAsync(() =>
                CurrentPage()?.DisplayAlert(title, message, okText ?? okDefault) ?? Task.CompletedTask);

        public Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null) =>
            Device.InvokeOnMainThreadAsync<bool>(() =>
                CurrentPage()?.DisplayAlert(title, message, okText ?? okDefault, cancelText ?? cancelDefault) ?? Task.FromResult(false));

        public async Task<PromptResult> PromptAsync(string message, string title = null, string okText = null, string cancelText = null, string placeholder = "", InputType inputType = InputType.Default)
        {
            var keyboard = inputType == InputType.Name ? Keyboard.Create(KeyboardFlags.CapitalizeWord) : Keyboard.Default;
            var text = await Device.InvokeOnMainThreadAsync<string>(() =>
                CurrentPage()?.DisplayPromptAsync(title, message, okText ?? okDefault, cancelText ?? cancelDefault, placeholder, -1, keyboard) ?? Task.FromResult<string>(null));
            return new PromptResult(text != null, text ?? "");
        }

        public void ShowLoading(string title = null)
        {
            if (loading == null)
                loading = new ProgressDialog(false);
            loading.Title = title;
            loading.Show();
        }

        // Safe to call when nothing is shown or twice in a row.
        public void HideLoading()
        {
            loading?.Hide();
            loading = null;
        }

        public IProgressDialog Loading(string title = null, Action onCancel = null, string cancelText = null, bool show = true, MaskType? maskType = null)
        {
            var dialog = new ProgressDialog(false) { Title = title };
            if (show)
                dialog.Show();
            return dialog;
        }

        public IProgressDialog Progress(string title = null) => new ProgressDialog(true) { Title = title };
    }

    // A progress dialog (withPercent) shows its percentage after the title; a loading one only
    // the title.
    sealed class ProgressDialog : IProgressDialog
    {
        readonly bool withPercent;
        string title;
        int percentComplete;
        bool showing;

        public ProgressDialog(bool withPercent)
        {
            this.withPercent = withPercent;
        }

        public string Title
        {
            get => title;
            set
            {
                title = value;
                Refresh();
            }
        }

        public int PercentComplete
        {
            get => percentComplete;
            set
            {
                percentComplete = value;
                Refresh();
            }
        }

        public void Show()
        {
            showing = true;
            Refresh();
        }

        public void Hide()
        {
            if (!showing)
                return;
            showing = false;
            MessagingCenter.Send<object, string>(this, "Screen.Loading", null);
        }

        public void Dispose() => Hide();

        void Refresh()
        {
            if (showing)
                MessagingCenter.Send<object, string>(this, "Screen.Loading", withPercent ? (title + " " + percentComplete + "%").Trim() : title ?? "");
        }
    }
}
