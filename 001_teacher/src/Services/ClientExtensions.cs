using System;
using System.Collections.Generic;
using System.Linq;
using teacher.module.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace teacher.Services
{
    public static class ClientExtensions
    {
        public const string contactsUsMail = "support@learning-app.example";

        static readonly Random random = new Random();

        /// <summary>
        /// Opens the address with the system launcher. A bad address or a failed launch is
        /// ignored, so a menu tap never throws.
        /// </summary>
        public static void OpenURL(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
                return;
            Uri uri;
            if (!Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri))
                return;
            Open(uri);
        }

        static async void Open(Uri uri)
        {
            try
            {
                await Launcher.OpenAsync(uri);
            }
            catch (Exception)
            {
            }
        }

        public static void OpenContactsUs()
        {
            mailToContactsUs();
        }

        public static bool mailToContactsUs()
        {
            return openMailTo(contactsUsMail, Globals.AppTitle, "");
        }

        /// <summary>
        /// Hands a mailto: address to the launcher; false when the address could not be built.
        /// </summary>
        public static bool openMailTo(string to, string subject, string body)
        {
            Uri uri;
            string mailto = "mailto:" + to + "?subject=" + Uri.EscapeDataString(subject ?? "") + "&body=" + Uri.EscapeDataString(body ?? "");
            if (string.IsNullOrEmpty(to) || !Uri.TryCreate(mailto, UriKind.Absolute, out uri))
                return false;
            Open(uri);
            return true;
        }

        /// <summary>
        /// Fisher–Yates shuffle in place.
        /// </summary>
        public static void Shuffle<T>(this IList<T> list)
        {
            for (int i = list.Count - 1; i > 0; i--)
            {
                int j = random.Next(i + 1);
                T tmp = list[i];
                list[i] = list[j];
                list[j] = tmp;
            }
        }

        /// <summary>
        /// Up to count elements in random order, skipping those in except.
        /// </summary>
        public static List<T> GetRandomElements<T>(this List<T> list, int count, List<T> except)
        {
            var result = list.Where(x => except == null || !except.Contains(x)).ToList();
            result.Shuffle();
            if (result.Count > count)
                result.RemoveRange(count, result.Count - count);
            return result;
        }

        /// <summary>
        /// True when the page is a modal page or lies on the stack of a modal navigation page.
        /// </summary>
        public static bool inModalStack(Page page)
        {
            var stack = Application.Current?.MainPage?.Navigation.ModalStack;
            return stack != null && stack.Any(x => IsOrHolds(x, page));
        }

        public static bool isTopModalStack(Page page)
        {
            var stack = Application.Current?.MainPage?.Navigation.ModalStack;
            return stack != null && stack.Count > 0 && IsOrHolds(stack[stack.Count - 1], page);
        }

        static bool IsOrHolds(Page modal, Page page)
        {
            return modal == page || (modal is NavigationPage nav && nav.Navigation.NavigationStack.Contains(page));
        }
    }

    public static class UrlExtensions
    {
        public static void OpenURL(this string url)
        {
            ClientExtensions.OpenURL(url);
        }
    }
}
