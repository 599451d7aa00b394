/*
 * Covers three startup scenarios on the App harness: the terms popup on first start only, the side
 * menu's entries checked against the database config file, and the continue card that reopens the
 * last viewed question. Calling Run twice on the same App acts as a restart. The second run begins
 * with the App.PastAds steps and relies on what the first run stored.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace teacher.Tests
{
    public class StartTests
    {
        const string Terms = "Баш, да?";

        [Fact]
        public void FirstStartShowsTheTermsOnceThenTheLandingPage()
        {
            using (var app = new App())
            {
                string first = app.Run("wait 1", "tap 1", "tap 1");
                string start = App.After(first, "wait 1");
                Assert.Contains("page: MessagePage (popup)", start);
                Assert.Contains(Terms, start);
                // The landing page is the text between the first and the last tap 1 echo, because
                // the second tap opens the menu.
                string landing = first.Substring(first.IndexOf("> tap 1", StringComparison.Ordinal), first.LastIndexOf("> tap 1", StringComparison.Ordinal) - first.IndexOf("> tap 1", StringComparison.Ordinal));
                Assert.Contains("page: LandingPage", landing);
                // The title carries the current year, so the expected text is built from the
                // clock.
                Assert.Contains("Репетитор-" + DateTime.Now.Year, landing);
                Assert.Contains("География, базовый курс", landing);
                // The landing page's menu card opens the side menu.
                Assert.Contains("page: MenuPage (menu)", App.After(first, "tap 1"));

                string second = app.Run(App.PastAds);
                // The terms were accepted in the first run, so the restart goes straight to the
                // landing page.
                Assert.DoesNotContain(Terms, second);
                Assert.Contains("page: LandingPage", App.After(second, "wait 2"));
            }
        }

        [Fact]
        public void MenuListsTheEntriesOfTheDatabase()
        {
            var config = JObject.Parse(File.ReadAllText(Path.Combine(App.Root, "001_teacher/database/config.json")));
            using (var app = new App())
            {
                string output = app.Run("wait 1", "tap 1", "menu", "tap Учить");
                string menu = App.After(output, "menu");
                Assert.Contains("page: MenuPage (menu)", menu);
                // The expected names are read from the config file rather than listed in the test.
                foreach (var item in config["menuItems"])
                    Assert.Contains((string)item["name"], menu);
                Assert.Contains("О приложении", menu);
                // Opening an entry runs its action.
                Assert.Contains("page: LearnModeSelectorPage", App.After(output, "tap Учить"));
            }
        }

        [Fact]
        public void TheContinueCardShowsTheLastViewedQuestion()
        {
            using (var app = new App())
            {
                string first = app.Run("wait 1", "tap 1", "menu", "tap Учить", "tap Вопросы по темам", "tap Работа с картой");
                // No question has been viewed yet at the first landing, so the card is absent.
                Assert.DoesNotContain("Текущий вопрос:", App.After(first, "tap 1"));
                string question = App.After(first, "tap Работа с картой");
                Assert.Contains("page: CarouselPage", question);

                string second = app.Run(App.PastAds.Concat(new[] { "tap Текущий вопрос" }).ToArray());
                string text = "На карте масштаба 1:100 000";
                Assert.Contains("Текущий вопрос: " + text, App.After(second, "wait 2"));
                // The card opens that question again.
                string reopened = App.After(second, "tap Текущий вопрос");
                Assert.Contains("page: CarouselPage", reopened);
                Assert.Contains(text, reopened);
            }
        }
    }
}
