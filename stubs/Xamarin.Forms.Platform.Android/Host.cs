// Stand-in for Android starting and driving the app: the host creates the MainLauncher activity on
// its UI thread, calls OnCreate(null) and OnResume(), and then runs user commands against the
// text screen. Each command lets the UI settle (bounded in time) and returns the screen text.
// Used by stubs/Start. Forms keeps global state, so one host runs at a time.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// Drives one activity as Android would and turns text commands into UI actions. The
    /// constructor starts a UiThread, creates the activity there and runs its OnCreate and
    /// OnResume. After that, Send parses a verb, runs it on the UI thread through OnUi, waits in
    /// Settle, and then calls Draw, which records the numbered Screen that the next tap, type or
    /// set looks up by number. Compose appends the notes from the host and the platform to each
    /// page, each on its own line between "--" marks. Once Finished is set, only quit gets past the
    /// check in Send, and Dispose quits and then stops the UI thread.
    /// </summary>
    public sealed class Host : IDisposable
    {
        public const string Commands = "show [sizes], tap N|TEXT, type N TEXT, set N VALUE, back, menu, answer TEXT, key VOLUMEUP|VOLUMEDOWN, wait SECONDS, quit";

        readonly UiThread ui;
        readonly object sendLock = new object();
        readonly List<string> hostNotes = new List<string>();
        Screen printed;
        string pageText = "";
        bool disposed;

        // Waits of the UI thread: for a command to run and for the screen to be drawn.
        const int StartTimeoutMs = 60000;
        const int CommandTimeoutMs = 10000;

        public Host(Assembly appAssembly) : this(FindLauncher(appAssembly))
        {
        }

        public Host(Type activityType)
        {
            if (activityType == null || !typeof(Activity).IsAssignableFrom(activityType))
                throw new ArgumentException("Not an activity type: " + activityType, nameof(activityType));
            timersBefore = ActiveTimers();
            ui = UiThread.Start();
            ui.Error += Report;
            try
            {
                if (!ui.Invoke(() =>
                {
                    Activity = (Activity)Activator.CreateInstance(activityType, true);
                    // Android runs onStart between onCreate and onResume. This host skips it,
                    // calling only OnCreate, with a null bundle, and then OnResume.
                    Lifecycle("OnCreate", (object)null);
                    Lifecycle("OnResume");
                }, StartTimeoutMs))
                    throw new TimeoutException("The activity did not start within " + StartTimeoutMs / 1000 + " s.");
            }
            catch
            {
                ui.Stop();
                throw;
            }
            Settle();
            Screen = Finish(Draw());
        }

        // The activity class marked [Activity(MainLauncher = true)] in the assembly.
        public static Type FindLauncher(Assembly assembly)
        {
            Type[] types;
            try { types = assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            var launcher = types.FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract
                && t.GetCustomAttributes<ActivityAttribute>(false).Any(a => a.MainLauncher));
            if (launcher == null)
                throw new InvalidOperationException("No [Activity(MainLauncher = true)] class in " + assembly.GetName().Name + ".");
            return launcher;
        }

        public Activity Activity { get; private set; }

        // The screen as last returned.
        public string Screen { get; private set; }

        // True once the activity has finished (back from the root, FinishAffinity, quit).
        public bool Finished { get; private set; }

        // Settling after a command: it ends when the UI thread has been idle for QuietMs, or
        // after SettleMs at most (UI code may poll in a loop and never go idle).
        public int SettleMs { get; set; } = 500;

        public int QuietMs { get; set; } = 100;

        Platform Platform => (Activity as FormsAppCompatActivity)?.Platform;

        // Runs one command and returns the screen after it.
        public string Send(string command)
        {
            lock (sendLock)
            {
                if (disposed)
                    throw new ObjectDisposedException(nameof(Host));
                command = (command ?? "").Trim();
                int space = command.IndexOf(' ');
                string verb = (space < 0 ? command : command.Substring(0, space)).ToLowerInvariant();
                string rest = space < 0 ? "" : command.Substring(space + 1).Trim();
                timersBefore = ActiveTimers();
                if (Finished && verb != "quit")
                {
                    Note("the app has finished");
                    return Screen = Compose(pageText);
                }
                switch (verb)
                {
                    case "":
                    case "show":
                        break;
                    case "tap":
                        Act(rest, null);
                        break;
                    case "type":
                    case "set":
                        {
                            int split = rest.IndexOf(' ');
                            string target = split < 0 ? rest : rest.Substring(0, split);
                            string value = split < 0 ? "" : rest.Substring(split + 1);
                            Act(target, value, verb);
                        }
                        break;
                    case "back":
                        OnUi(Back);
                        break;
                    case "menu":
                        OnUi(Menu);
                        break;
                    case "answer":
                        OnUi(() => Answer(rest));
                        break;
                    case "key":
                        OnUi(() => Key(rest));
                        break;
                    case "wait":
                        if (double.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds) && seconds >= 0)
                            Thread.Sleep(TimeSpan.FromSeconds(seconds));
                        else
                            Note("wait takes a number of seconds");
                        break;
                    case "quit":
                        Quit();
                        return Screen;
                    default:
                        Note("unknown command \"" + verb + "\"; commands: " + Commands);
                        break;
                }
                Settle();
                return Screen = Finish(Draw(verb == "show" && rest == "sizes"));
            }
        }

        public void Dispose()
        {
            lock (sendLock)
            {
                if (disposed)
                    return;
                Quit();
                disposed = true;
                ui.Stop();
            }
        }

        // ---- commands

        void Act(string target, string value, string verb = "tap")
        {
            if (target.Length == 0)
            {
                Note(verb + " takes the number of an element (or, for tap, its text)");
                return;
            }
            OnUi(() =>
            {
                var platform = Platform;
                if (platform == null)
                {
                    Note("no application is loaded");
                    return;
                }
                if (platform.TopDialog != null)
                {
                    Note("a dialog is open; answer it first");
                    return;
                }
                if (platform.Loading != null)
                {
                    Note("the loading indicator covers the screen");
                    return;
                }
                var now = platform.Draw();
                UiAction action;
                if (int.TryParse(target, NumberStyles.None, CultureInfo.InvariantCulture, out int number))
                {
                    // The number is the one on the screen the user saw; act on that element if
                    // it is still shown.
                    var seen = printed?.Actions.FirstOrDefault(a => a.Number == number);
                    if (seen == null)
                    {
                        Note("there is no [" + number + "] on the screen");
                        return;
                    }
                    action = now.Actions.FirstOrDefault(a => a.Kind == seen.Kind && Equals(a.Target, seen.Target));
                    if (action == null)
                    {
                        Note("[" + number + "] is no longer on the screen");
                        return;
                    }
                }
                else
                {
                    action = FindByText(now, target);
                    if (action == null)
                    {
                        Note("nothing to act on shows \"" + target + "\"");
                        return;
                    }
                }
                try
                {
                    Perform(action, verb, value);
                }
                catch (UserInputException e)
                {
                    Note(e.Message);
                }
            });
        }

        void Perform(UiAction action, string verb, string value)
        {
            switch (verb)
            {
                case "tap":
                    if (action.Tap != null)
                        action.Tap();
                    else if (action.Set != null)
                        Note("[" + action.Number + "] is set with: set N VALUE");
                    else
                        Note("[" + action.Number + "] takes text: type N TEXT");
                    break;
                case "type":
                    if (action.Type != null)
                        action.Type(value);
                    else
                        Note("[" + action.Number + "] is not a text field");
                    break;
                case "set":
                    if (action.Set != null)
                        action.Set(value);
                    else
                        Note("[" + action.Number + "] has no value to set");
                    break;
            }
        }

        static UiAction FindByText(Screen screen, string text)
        {
            text = text.Trim();
            return screen.Actions.FirstOrDefault(a => string.Equals(a.Text?.Trim(), text, StringComparison.OrdinalIgnoreCase))
                ?? screen.Actions.FirstOrDefault(a => a.Text != null && a.Text.Split('\n').Any(l => string.Equals(l.Trim(), text, StringComparison.OrdinalIgnoreCase)))
                ?? screen.Actions.FirstOrDefault(a => a.Text != null && a.Text.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        // The hardware back button: an open dialog is cancelled, an open drawer closes (Android's
        // drawer takes the key), otherwise the activity's OnBackPressed runs.
        void Back()
        {
            var platform = Platform;
            var dialog = platform?.TopDialog;
            if (dialog != null)
            {
                platform.CloseDialog(dialog);
                if (dialog.Alert != null)
                    dialog.Alert.SetResult(false);
                else if (dialog.Sheet != null)
                    dialog.Sheet.SetResult(null);
                else
                    dialog.Prompt.SetResult(null);
                return;
            }
            if (platform?.Loading != null)
            {
                Note("the loading indicator takes no back");
                return;
            }
            if (platform != null && platform.Application.NavigationProxy.ModalStack.Count == 0
                && platform.Application.MainPage is FlyoutPage flyoutPage && flyoutPage.IsPresented)
            {
                ((IElementController)flyoutPage).SetValueFromRenderer(FlyoutPage.IsPresentedProperty, false);
                return;
            }
            Activity.OnBackPressed();
        }

        // The menu button of the toolbar: presents the flyout.
        void Menu()
        {
            var platform = Platform;
            if (platform?.TopDialog != null)
            {
                Note("a dialog is open; answer it first");
                return;
            }
            if (!(platform?.Application.MainPage is FlyoutPage flyoutPage))
            {
                Note("the app has no menu");
                return;
            }
            if (platform.Application.NavigationProxy.ModalStack.Count > 0)
            {
                Note("a modal page covers the menu");
                return;
            }
            ((IElementController)flyoutPage).SetValueFromRenderer(FlyoutPage.IsPresentedProperty, true);
        }

        // A hardware key: the activity gets the key down and up (the volume keys, or back).
        void Key(string name)
        {
            if (!Enum.TryParse(name.Trim(), true, out global::Android.Views.Keycode code) || !Enum.IsDefined(typeof(global::Android.Views.Keycode), code))
            {
                Note("keys: " + string.Join(", ", Enum.GetNames(typeof(global::Android.Views.Keycode))));
                return;
            }
            var keyEvent = new global::Android.Views.KeyEvent(0, null, 0, 0);
            // Android sends a key-down event and a separate key-up event. Here the same event
            // object goes to both OnKeyDown and OnKeyUp.
            bool handled = Activity.OnKeyDown(code, keyEvent);
            handled |= Activity.OnKeyUp(code, keyEvent);
            if (code == global::Android.Views.Keycode.Back && !handled)
                Back();
        }

        // Answers the open dialog: an alert's button, an action sheet's option, or a prompt's
        // text (its cancel button's text cancels; an empty answer keeps the initial text).
        void Answer(string text)
        {
            var platform = Platform;
            var dialog = platform?.TopDialog;
            if (dialog == null)
            {
                Note("no dialog is open");
                return;
            }
            if (dialog.Alert != null)
            {
                var alert = dialog.Alert;
                bool? result = Same(text, alert.Accept) ? true : Same(text, alert.Cancel) ? false : (bool?)null;
                if (result == null)
                {
                    Note("the alert's answers are: " + string.Join(" | ", new[] { alert.Accept, alert.Cancel }.Where(b => !string.IsNullOrEmpty(b))));
                    return;
                }
                platform.CloseDialog(dialog);
                alert.SetResult(result.Value);
            }
            else if (dialog.Sheet != null)
            {
                var options = global::Xamarin.Forms.Platform.Android.Screen.SheetOptions(dialog.Sheet);
                string option = options.FirstOrDefault(o => o == text) ?? options.FirstOrDefault(o => Same(text, o));
                if (option == null)
                {
                    Note("the action sheet's answers are: " + string.Join(" | ", options));
                    return;
                }
                platform.CloseDialog(dialog);
                dialog.Sheet.SetResult(option);
            }
            else
            {
                var prompt = dialog.Prompt;
                platform.CloseDialog(dialog);
                if (!string.IsNullOrEmpty(prompt.Cancel) && Same(text, prompt.Cancel))
                    prompt.SetResult(null);
                else
                {
                    string entered = text.Length > 0 ? text : prompt.InitialValue ?? "";
                    if (prompt.MaxLength >= 0 && entered.Length > prompt.MaxLength)
                        entered = entered.Substring(0, prompt.MaxLength);
                    prompt.SetResult(entered);
                }
            }
        }

        static bool Same(string a, string b) => b != null && string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);

        void Quit()
        {
            if (!Finished)
            {
                Finished = true;
                OnUi(() =>
                {
                    Activity.Finish();
                    // Android runs onStop between onPause and onDestroy. Here only OnPause and
                    // OnDestroy follow Finish.
                    Lifecycle("OnPause");
                    Lifecycle("OnDestroy");
                });
                Settle();
            }
            Screen = Compose(pageText);
        }

        // The screen after a command. An activity that finished itself then goes through OnPause
        // and OnDestroy, as on Android, and the run ends.
        string Finish(string page)
        {
            if (!Finished && Activity != null && Activity.IsFinishing)
            {
                Finished = true;
                OnUi(() =>
                {
                    // As in Quit, Android's onStop is not called between these two steps.
                    Lifecycle("OnPause");
                    Lifecycle("OnDestroy");
                });
            }
            return Compose(page);
        }

        // ---- plumbing

        void Lifecycle(string name, params object[] args)
        {
            var method = typeof(Activity).GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method.Invoke(Activity, args.Length == 0 ? null : args);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        void OnUi(Action action)
        {
            try
            {
                if (!ui.Invoke(action, CommandTimeoutMs))
                    Note("the UI thread is busy; the command is still waiting to run");
            }
            catch (Exception e)
            {
                Report(e);
            }
        }

        // Settling waits until the UI thread is idle and the timers the command started (Task.Delay,
        // animations) have fired, or until SettleMs has passed.
        void Settle()
        {
            var clock = Stopwatch.StartNew();
            Thread.Sleep(10);
            while (clock.ElapsedMilliseconds < SettleMs && !(ui.IsIdle(QuietMs) && ActiveTimers() <= timersBefore))
                Thread.Sleep(5);
        }

        static readonly PropertyInfo activeCount = typeof(Timer).GetProperty("ActiveCount", BindingFlags.Public | BindingFlags.Static);
        long timersBefore = long.MaxValue;

        static long ActiveTimers() => activeCount != null ? Convert.ToInt64(activeCount.GetValue(null)) : 0;

        // Draws the screen on the UI thread; its numbers are the ones later commands use.
        // sizes: each label's font size and each image's height are printed too.
        string Draw(bool sizes = false)
        {
            var platform = Platform;
            if (platform == null)
                return pageText = "page: (none)";
            Screen screen = null;
            bool drawn;
            try
            {
                drawn = ui.Invoke(() => screen = platform.Draw(sizes), CommandTimeoutMs);
            }
            catch (Exception e)
            {
                Report(e);
                drawn = false;
            }
            if (!drawn || screen == null)
            {
                Note("the UI thread is busy; the screen is the last one drawn");
                return pageText;
            }
            printed = screen;
            return pageText = screen.Text;
        }

        string Compose(string page)
        {
            var notes = new List<string>();
            var platform = Platform;
            if (platform != null)
                notes.AddRange(platform.TakeNotes());
            lock (hostNotes)
            {
                notes.AddRange(hostNotes);
                hostNotes.Clear();
            }
            if (Finished)
                notes.Add("finished");
            return page + string.Concat(notes.Select(n => "\n-- " + n + " --"));
        }

        void Note(string text)
        {
            lock (hostNotes)
                hostNotes.Add(text);
        }

        void Report(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null)
                e = e.InnerException;
            var platform = Platform;
            if (platform != null)
            {
                platform.ReportError(e);
                return;
            }
            Console.Error.WriteLine("E/host: " + e);
            Note("error: " + e.GetType().FullName + ": " + e.Message);
        }
    }
}
