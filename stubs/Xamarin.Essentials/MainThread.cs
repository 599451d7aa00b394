// Stand-in for Xamarin.Essentials.MainThread: hands the action to Xamarin.Forms' UI thread.
using System;
using Xamarin.Forms;

namespace Xamarin.Essentials
{
    public static class MainThread
    {
        public static void BeginInvokeOnMainThread(Action action) => Device.BeginInvokeOnMainThread(action);
    }
}
