// Stand-in for Xamarin.Essentials.Launcher: there is no other app to open the address in, so it is
// shown on the screen (MessagingCenter "Screen.Open", sender type object, args the URI).
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task OpenAsync(Uri uri)
        {
            MessagingCenter.Send<object, string>(typeof(Launcher), "Screen.Open", uri.ToString());
            return Task.CompletedTask;
        }
    }
}
