// Stand-in for the analytics SDK's YaMetrika class (global namespace) that MainActivity calls.
// Nothing is sent anywhere: once activated, sessions, events and errors are written to the log
// (stderr) when logging was asked for at activation.
using Android.App;
using Android.Util;

public static class YaMetrika
{
    const string Tag = "AppMetrica";
    static readonly object sync = new object();
    static bool activated;
    static bool logs;

    public static void Initialize(Application application, string apiKey, bool firstActivation, bool logs)
    {
        lock (sync)
        {
            activated = true;
            YaMetrika.logs = logs;
        }
        Write("activated" + (firstActivation ? " (first start)" : ""));
    }

    public static void ResumeSession(Activity activity)
    {
        Write("session resumed");
    }

    public static void PauseSession(Activity activity)
    {
        Write("session paused");
    }

    public static void SetUserId(string id)
    {
        Write("user id set");
    }

    public static void ReportEvent(string eventName)
    {
        Write("event " + eventName);
    }

    public static void ReportError(string message, Java.Lang.Throwable error)
    {
        Write("error " + message + ": " + error);
    }

    static void Write(string text)
    {
        lock (sync)
        {
            if (!activated || !logs)
                return;
        }
        Log.Info(Tag, text);
    }
}
