using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using teacher.Views;
using Xunit;

namespace teacher.Tests
{
    public class ExamTests
    {
        // One answer to each "Работа с картой" question (item type 2), then "Ответить": only the
        // shown question's answers are on the screen. shift 0 is the right answer, 1 the one after it.
        // The page moves on 300 ms after "Ответить"; the wait keeps a loaded machine from tapping first.
        static string[] Answer(int shift)
        {
            var items = JObject.Parse(File.ReadAllText(Path.Combine(App.Root, "001_teacher/database/questions.json")))["items"];
            return items.Where(x => (int)x["itemType"] == 2)
                .Select(x => "tap " + x["answers"][((int)x["rightAnswers"][0] + shift) % x["answers"].Count()])
                .Concat(new[] { "tap Ответить", "wait 0.5" }).ToArray();
        }

        [Fact]
        public void TheExamNeedsATickedTypeAndPassesOrListsItsErrors()
        {
            string[] right = Answer(0), wrong = Answer(1);
            using (var app = new App())
            {
                string output = app.Run(new[] { "wait 1", "tap 1", "menu", "tap Серии", "tap Физическая география", "tap Работа с картой",
                    "tap Начать экзамен", "answer OK", "tap Работа с картой", "tap Начать экзамен" }
                    .Concat(wrong).Concat(wrong).Concat(Enumerable.Repeat(right, 8).SelectMany(x => x))
                    .Concat(new[] { "tap Завершить экзамен", "tap Показать ошибки", "tap 3", "tap Сбросить ответ", "menu", "tap Серии", "tap Начать экзамен" })
                    .Concat(Enumerable.Repeat(right, 10).SelectMany(x => x)).Concat(new[] { "tap Завершить экзамен" }).ToArray());
                string[] starts = output.Split("> tap Начать экзамен\n", StringSplitOptions.None);
                Assert.Contains("В выбранных категориях нет вопросов!", starts[1]);

                Assert.Contains("Экзамен не сдан", output.Split("> tap Завершить экзамен\n", StringSplitOptions.None)[1]);
                string errors = App.After(output, "tap Показать ошибки");
                Assert.Equal(2, Regex.Matches(errors, "Answered incorrectly").Count);
                foreach (var number in new[] { 1, 2 })
                    Assert.Contains(Regex.Match(starts[2], @"Вопрос " + number + @"\n\s+(.+)\n").Groups[1].Value, errors);

                Assert.Contains("Экзамен сдан", App.After(output, "tap Завершить экзамен"));

                // An error opened for review has its marks cleared.
                string review = App.After(output, "tap 3");
                Assert.Contains("page: CarouselPage", review);
                Assert.Contains("✓", review);
                string cleared = App.After(output, "tap Сбросить ответ");
                Assert.DoesNotContain("✓", cleared);
                Assert.DoesNotContain("-- error", cleared);

                // The reviewed question has no topic to reopen it in, and the continue card says so each time.
                string next = app.Run(App.PastAds.Concat(new[] { "tap Текущий вопрос", "answer OK", "tap Текущий вопрос" }).ToArray());
                Assert.Equal(2, Regex.Matches(next, "Раздел вопроса не определен").Count);
            }
        }

        [Fact]
        public void ATicketPassesAtItsErrorLimitAndFailsOnAnExtraQuestionError()
        {
            // Passed, but not without errors: the result lists them.
            var ticket = new ExamPage.Ticket { maxErrors = 1, factErrors = 1 };
            Assert.Equal(1, ticket.status);
            Assert.False(ticket.correct);
            ticket.factExtraErrors = 1;
            Assert.Equal(0, ticket.status);
        }
    }
}
