using System;
using System.IO;
using Plugin.InAppBilling;
using teacher.Droid;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace teacher.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void TheSlidersReachTheQuestionsAndTheBlockLabel()
        {
            using (var app = new App())
            {
                // The categories' search icon opens the settings on top of them.
                string output = app.Run("wait 1", "tap 1", "menu", "tap Учить", "tap Вопросы по темам", "tap 1",
                    "set 12 26", "set 13 12", "set 14 300", "back", "show sizes", "tap Работа с картой", "show sizes",
                    "back", "tap Физическая география", "show sizes");
                string[] shown = output.Split("> show sizes\n", StringSplitOptions.None);
                Assert.Contains("Работа с картой (font 26)", shown[1]);
                Assert.Contains("соответствует… (font 26)", shown[2]);
                Assert.Contains("1 км (font 12)", shown[2]);
                Assert.Contains("image: stream (height 300)", shown[2]);
                Assert.Matches(@"Материки \(font 26\)\n\s+0/3\s+\(font 12\)", shown[3]);
            }
        }

        [Fact]
        public void ABoughtFullVersionMovesTheBlockSizeAndItsLabel()
        {
            // The store stand-in keeps a purchase in the process that records it, so this test starts
            // the app in its own process through the host, as the start program does; the user page's
            // no-ads button finds the purchase and stores the full version, and hides its loading
            // indicator a moment after the alert.
            string data = Path.Combine(Path.GetTempPath(), "teacher-test-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("TEACHER_DATA", data);
            CrossInAppBilling.RecordTestPurchase(ProjectSettings.SKU_NoAds);
            try
            {
                using (var host = new Host(typeof(MainActivity)))
                {
                    foreach (var command in new[] { "wait 1", "tap 1", "menu", "tap Профиль", "wait 2", "tap 5", "answer Ok", "wait 1",
                        "menu", "tap Учить", "tap Вопросы по темам", "tap 1" })
                        host.Send(command);
                    Assert.Contains("Кол-во вопросов в билете 15:", host.Send("set 10 3"));
                }
            }
            finally
            {
                CrossInAppBilling.ClearTestPurchases();
                Environment.SetEnvironmentVariable("TEACHER_DATA", null);
                if (Directory.Exists(data))
                    Directory.Delete(data, true);
            }
        }
    }
}
