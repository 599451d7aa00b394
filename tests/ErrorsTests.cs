using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace teacher.Tests
{
    public class ErrorsTests
    {
        // A free user's list pages ask for a video first; with no ad network the full-version
        // offer follows, and closing it opens the page. The video counts as watched once the ads
        // provider sees the offer gone, up to a second later; until then a gated tap asks again.
        internal static readonly string[] WatchVideo = { "answer Смотреть", "wait 16", "tap Закрыть", "wait 1.5" };

        [Fact]
        public void TheErrorsListOpensFromSettingsAndRemovedFavouritesStayRemoved()
        {
            using (var app = new App())
            {
                string output = app.Run(new[] { "wait 1", "tap 1", "menu", "tap Учить", "tap Вопросы по темам",
                    "tap Работа с картой", "tap В избранное", "set 3 2", "tap В избранное", "tap 2", "tap Ошибки экзамена" }
                    // The page asks again as it reappears under the closed offer.
                    .Concat(WatchVideo).Concat(WatchVideo)
                    .Concat(new[] { "tap Удалить", "show", "answer Удалить",
                        "menu", "tap Закладки", "tap Удалить", "set 2 Работа с картой", "tap Очистить", "set 2 Все" }).ToArray());

                Assert.Contains("title: Ваши ошибки", App.After(output, "tap Ошибки экзамена"));
                Assert.Contains("answers: Удалить | Очистить Работа с картой | Отмена", App.After(output, "show"));
                Assert.Single(Regex.Matches(App.After(output, "answer Удалить"), @"\] Удалить"));

                Assert.Single(Regex.Matches(App.After(output, "set 2 Работа с картой"), @"\] Удалить"));
                string cleared = App.After(output, "set 2 Все");
                Assert.Contains("Список пуст", cleared);
                Assert.DoesNotContain("Удалить", cleared);
            }
        }

        [Fact]
        public void SearchResultsShowTheirCategory()
        {
            using (var app = new App())
            {
                string output = app.Run(new[] { "wait 1", "tap 1", "menu", "tap Вопросы и ответы" }
                    .Concat(WatchVideo).Concat(new[] { "type 1 материк" }).ToArray());
                string results = App.After(output, "type 1 материк");
                Assert.Equal(2, Regex.Matches(results, @"\] Физическая география/Материки\n").Count);
            }
        }
    }
}
