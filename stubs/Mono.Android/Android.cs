// Stand-in for the Android UI types of Mono.Android (Android.App, Content, OS.Bundle, Views, Webkit,
// Widget, Text, Util) that the Android head calls. There is no Android here: activities and views
// are Java.Lang.Object peers in memory whose lifecycle the host in
// stubs/Xamarin.Forms.Platform.Android drives.
using System;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }
}

namespace Android.Content.Res
{
    public class Configuration
    {
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }
}

namespace Android.App
{
    using Android.Content;
    using Android.Content.PM;
    using Android.OS;
    using Android.Views;

    public class Application : Context
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public string Icon { get; set; }
    }

    public class Activity : Context
    {
        /// <summary>
        /// Each activity builds its own Application here, while Android gives every activity of a
        /// process the same one.
        /// </summary>
        public Application Application { get; } = new Application();

        public bool IsFinishing { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnDestroy() { }

        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e) { return false; }
        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) { return false; }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
        public virtual void OnBackPressed() { Finish(); }
        public virtual void OnActionModeStarted(ActionMode mode) { }

        /// <summary>
        /// Always false, so OnKeyDown and OnKeyUp are never reached through it, unlike Android,
        /// which hands the event on to them.
        /// </summary>
        public virtual bool DispatchKeyEvent(KeyEvent e) { return false; }

        /// <summary>
        /// Only sets IsFinishing; unlike Android, nothing here starts the activity's teardown.
        /// </summary>
        public void Finish() { IsFinishing = true; }
        /// <summary>
        /// Finishes just this activity, where Android also finishes the activities below it in the
        /// task with the same affinity.
        /// </summary>
        public void FinishAffinity() { Finish(); }
    }
}

namespace Android.Text
{
    public enum JustificationMode
    {
        None = 0,
        InterWord = 1
    }
}

namespace Android.Util
{
    public static class Log
    {
        /// <summary>
        /// Writes to standard error and returns 0, where Android writes to logcat and returns the
        /// number of bytes written.
        /// </summary>
        public static int Error(string tag, string msg)
        {
            Console.Error.WriteLine("E/" + tag + ": " + msg);
            return 0;
        }

        public static int Info(string tag, string msg)
        {
            Console.Error.WriteLine("I/" + tag + ": " + msg);
            return 0;
        }
    }
}

namespace Android.Media
{
    public enum Stream
    {
        Music = 3
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        Done = 6
    }
}

namespace Android.Views
{
    using Android.Content;

    public enum Keycode
    {
        Back = 4,
        VolumeUp = 24,
        VolumeDown = 25
    }

    [Flags]
    public enum KeyEventFlags
    {
        EditorAction = 0x10
    }

    public enum ScrollbarStyles
    {
        InsideOverlay = 0,
        OutsideOverlay = 0x2000000
    }

    public class KeyEvent
    {
        /// <summary>
        /// The time and deviceId arguments are dropped, while Android's KeyEvent keeps them.
        /// </summary>
        public KeyEvent(long time, string characters, int deviceId, KeyEventFlags flags)
        {
            Characters = characters;
            Flags = flags;
        }

        public string Characters { get; }
        public KeyEventFlags Flags { get; }
    }

    public class MotionEvent
    {
    }

    public class View : Java.Lang.Object
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
        public bool ScrollbarFadingEnabled { get; set; } = true;
        public int ScrollBarFadeDuration { get; set; }
        public int ScrollBarDefaultDelayBeforeFade { get; set; }
        public int ScrollBarSize { get; set; }
        public ScrollbarStyles ScrollBarStyle { get; set; }

        public virtual bool OnTouchEvent(MotionEvent e) { return false; }
    }

    public class ViewGroup : View
    {
        public ViewGroup(Context context) : base(context)
        {
        }

        public virtual bool OnInterceptTouchEvent(MotionEvent ev) { return false; }
    }

    public interface IMenuItemOnMenuItemClickListener
    {
        bool OnMenuItemClick(IMenuItem item);
    }

    public interface IMenuItem
    {
        IMenuItem SetOnMenuItemClickListener(IMenuItemOnMenuItemClickListener listener);
    }

    public interface IMenu
    {
        void Clear();
        IMenuItem Add(string title);
    }

    public class ActionMode
    {
        public IMenu Menu { get; set; }
        public bool Finished { get; private set; }

        public void Finish() { Finished = true; }
    }
}

namespace Android.Webkit
{
    using Android.Content;

    public class WebSettings
    {
        public bool AllowUniversalAccessFromFileURLs { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public bool DisplayZoomControls { get; set; }
        /// <summary>
        /// Starts false here, while Android's WebSettings supports zoom by default.
        /// </summary>
        public bool SupportZoom { get; private set; }

        public void SetSupportZoom(bool support) { SupportZoom = support; }
    }

    public class WebView : Android.Views.ViewGroup
    {
        public WebView(Context context) : base(context)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();
    }
}

namespace Android.Widget
{
    using Android.Content;
    using Android.Text;

    public class TextView : Android.Views.View
    {
        public TextView(Context context) : base(context)
        {
        }

        public JustificationMode JustificationMode { get; set; }
    }

    public class ImageView : Android.Views.View
    {
        public ImageView(Context context) : base(context)
        {
        }
    }

    public class FrameLayout : Android.Views.ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }
    }
}
