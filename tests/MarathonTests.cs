using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace teacher.Tests
{
    public class MarathonTests
    {
        [Fact]
        public void MarathonsAreCreatedFromTheTickedTopicsAndCountShuffledAnswersRight()
        {
            // The right answers of the three "Масштаб" questions, tapped in every order: only the
            // shown question's answer is on the screen, and a right answer moves on.
            var rightAnswers = new[] { "tap 1 км", "tap С юга", "tap Горизонталь" };
            using (var app = new App())
            {
                string output = app.Run(new[] { "wait 1", "tap 1", "menu", "tap Учить", "tap Марафоны",
                    "tap Быстрый старт", "type 2 А", "tap Материки", "tap Создать марафон",
                    "tap Быстрый старт", "type 2 Б", "tap Масштаб", "tap Создать марафон",
                    "tap Настройки", "tap Перемешивать ответы", "back",
                    "tap Б", "answer Ок", "tap Марафон: Б часть 1", "tap 1" }
                    .Concat(rightAnswers).Concat(rightAnswers).Concat(rightAnswers)
                    .Concat(new[] { "back", "show", "back", "tap Б", "tap Марафон: Б часть 1" }).ToArray());

                // "А" holds the three Материки questions only, and each new marathon opens the list.
                string first = App.After(output, "tap Создать марафон");
                Assert.Contains("page: MarathonListPage", first);
                Assert.Matches(@"\] А\n\s+Пройдено: 0/3\n", first);
                Assert.Matches(@"\] Б\n\s+Пройдено: 0/3\n", first);

                Assert.Contains("Готово 3/3", App.After(output, "show"));
                string list = App.After(output, "back");
                Assert.Matches(@"\] Б\n\s+Пройдено: 3/3\n", list);
                Assert.DoesNotContain("Ошибок", list);
                // Reopened, the marathon marks the one answer that was tapped.
                string reopened = App.After(output, "tap Марафон: Б часть 1");
                Assert.Single(Regex.Matches(reopened, "✓"));
                Assert.Matches(@"\] (1 км|С юга|Горизонталь)\n\s+✓", reopened);
            }
        }

        [Fact]
        public void ARepeatedQuestionIsLeftOutOfANewMarathonOnRequest()
        {
            using (var app = new App())
            {
                // The astronomy course repeats its last question in "Повторение".
                string output = app.Run("wait 1", "tap 1", "menu", "tap База вопросов", "tap Астрономия", "menu", "tap Учить",
                    "tap Марафоны", "tap Быстрый старт", "type 2 Д", "tap Солнечная система", "tap Убрать повторяющиеся вопросы",
                    "tap Создать марафон", "answer Нет");
                Assert.Contains("Убрано 1 дубликатов вопросов.", App.After(output, "tap Создать марафон"));
                Assert.Matches(@"\] Д\n\s+Пройдено: 0/4\n", App.After(output, "answer Нет"));
            }
        }
    }
}
