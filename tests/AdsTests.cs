using Xunit;

namespace teacher.Tests
{
    public class AdsTests
    {
        [Fact]
        public void DecliningTheVideoOffersTheUserPageThenLeavesForTheLandingPage()
        {
            using (var app = new App())
            {
                // The search page asks for a video; declining asks (in Hebrew) whether to open the
                // settings: "הגדרות" opens the user page, "ביטול" does not.
                string output = app.Run("wait 1", "tap 1", "menu", "tap Вопросы и ответы", "answer Отмена", "answer הגדרות",
                    "tap Назад", "wait 2", "back", "menu", "tap Вопросы и ответы", "answer Отмена", "answer ביטול");
                Assert.Contains("Посмотрите короткое видео, чтобы открыть эту функцию.", App.After(output, "tap Вопросы и ответы"));
                Assert.Contains("answers: הגדרות | ביטול", App.After(output, "answer Отмена"));
                Assert.Contains("page: UserPage (modal)", App.After(output, "answer הגדרות"));
                // Still a free user, the search page is left for the landing page, the menu open.
                Assert.Contains("page: MenuPage (menu)", App.After(output, "wait 2"));
                Assert.Contains("page: LandingPage", App.After(output, "back"));
                Assert.Contains("page: MenuPage (menu)", App.After(output, "answer ביטול"));
            }
        }
    }
}
