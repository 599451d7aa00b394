/*
 * Switches the question database from the side menu in one scripted run. It checks that the
 * selector marks the current course, that choosing the other course lands on its page, and that
 * both the menu's database row and a topic's questions then come from the new database.
 */
using Xunit;

namespace teacher.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void TheMenuSwitchesToTheOtherDatabase()
        {
            using (var app = new App())
            {
                string output = app.Run("wait 1", "tap 1", "menu", "tap База вопросов", "tap Астрономия", "menu", "tap Учить", "tap Вопросы по темам", "tap Планеты");
                string selector = App.After(output, "tap База вопросов");
                Assert.Contains("page: DbSelectorPage", selector);
                // Entries are numbered, and the current one is marked on the line under its name.
                Assert.Contains("[1] География, базовый курс\n    (текущая)\n[2] Астрономия, вводный курс", selector);
                string landing = App.After(output, "tap Астрономия");
                Assert.Contains("page: LandingPage", landing);
                Assert.Contains("Астрономия, вводный курс", landing);
                // The menu's database row follows the change.
                Assert.Contains("База вопросов: Астрономия, вводный курс", App.After(output, "menu"));
                Assert.Contains("Какая планета ближе всех к Солнцу?", App.After(output, "tap Планеты"));
            }
        }
    }
}
