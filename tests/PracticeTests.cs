/*
 * Runs the app in its own process through App.Run and checks the printed screens for practice
 * answers: a right answer moves on after its delay, a wrong one is marked and explained, the topic
 * row counts both, and a question with several right answers moves on only once every one is
 * tapped.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace teacher.Tests
{
    public class PracticeTests
    {
        [Fact]
        public void AnswersAreMarkedTheWrongOneExplainedAndCountedOnTheTopicRow()
        {
            using (var app = new App())
            {
                // A right answer moves on to the next question, 300 ms later; "Назад" goes back to it.
                string output = app.Run("wait 1", "tap 1", "menu", "tap Учить", "tap Вопросы по темам", "tap Физическая география",
                    "tap Материки", "tap Евразия", "wait 0.5", "tap Атлантический", "tap Назад", "back");
                // The wrong tap stays on its question, so this screen has exactly one ✓, under the
                // tapped answer, and the explanation below it.
                string wrong = App.After(output, "tap Атлантический");
                Assert.Single(Regex.Matches(wrong, "✓"));
                Assert.Matches(@"\] Атлантический\n\s+✓", wrong);
                Assert.Matches(@"Пояснение:\n\s+В Тихом океане находится Марианский жёлоб", wrong);
                Assert.Matches(@"\] Евразия\n\s+✓", App.After(output, "tap Назад"));
                // Two tried of three: one done, one wrong.
                Assert.Matches(@"\] image: resource topic.png\n\s+1\. Физическая география/Материки\n\s+2/3  1  1\n", App.After(output, "back"));
            }
        }

        [Fact]
        public void AQuestionWithSeveralRightAnswersMovesOnOnceAllAreMarked()
        {
            using (var app = new App())
            {
                // The search results open as one carousel, in which the question has another after it.
                string output = app.Run(new[] { "wait 1", "tap 1", "menu", "tap Вопросы и ответы" }.Concat(ErrorsTests.WatchVideo)
                    .Concat(new[] { "type 1 Как", "tap Какие материки целиком лежат в Южном полушарии?",
                        "tap Австралия", "wait 0.5", "tap Антарктида", "wait 0.5", "tap Назад" }).ToArray());
                // App.After finds the last run of "wait 0.5", the one after Антарктида, so the
                // next question shows up only once both right answers are marked.
                Assert.Contains("Как называется прибор для измерения атмосферного давления?", App.After(output, "wait 0.5"));
                string back = App.After(output, "tap Назад");
                Assert.Matches(@"\] Австралия\n\s+✓", back);
                Assert.Matches(@"\] Антарктида\n\s+✓", back);
            }
        }
    }
}
