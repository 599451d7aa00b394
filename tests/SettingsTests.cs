using System;
using System.IO;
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
                // A full version bought earlier, as the store purchase stores it: the licence check
                // keeps it while no server answers, and only a full version may move the block slider.
                Directory.CreateDirectory(app.data);
                File.WriteAllText(Path.Combine(app.data, "preferences.json"), "{\"licence\":\"store_purchase\",\"session\":\"store_purchase\"}");
                // The categories' search icon opens the settings on top of them.
                string output = app.Run("wait 1", "tap 1", "menu", "tap Учить", "tap Вопросы по темам", "tap 1",
                    "set 10 3", "set 12 26", "set 13 12", "set 14 300", "back", "show sizes", "tap Работа с картой", "show sizes");
                Assert.Contains("Кол-во вопросов в билете 15:", App.After(output, "set 10 3"));
                string[] shown = output.Split("> show sizes\n", StringSplitOptions.None);
                Assert.Contains("Работа с картой (font 26)", shown[1]);
                Assert.Contains("соответствует… (font 26)", shown[2]);
                Assert.Contains("1 км (font 12)", shown[2]);
                Assert.Contains("image: stream (height 300)", shown[2]);
            }
        }
    }
}
