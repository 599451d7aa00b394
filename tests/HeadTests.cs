/*
 * Checks in one run what the back key does on the landing page and on a pushed page. It also
 * checks that the volume keys turn carousel questions only after the option is enabled.
 */
using System;
using Xunit;

namespace teacher.Tests
{
    public class HeadTests
    {
        [Fact]
        public void BackOpensTheMenuOrPopsAPageAndTheVolumeKeysTurnQuestionsWhenAllowed()
        {
            using (var app = new App())
            {
                string output = app.Run("wait 1", "tap 1", "back", "back", "menu", "tap Учить", "tap Вопросы по темам", "back",
                    "tap Вопросы по темам", "tap Работа с картой", "key VOLUMEDOWN", "tap 2", "tap Листать кнопками громкости", "back", "key VOLUMEDOWN");
                string[] backs = output.Split("> back\n", StringSplitOptions.None);
                Assert.StartsWith("page: MenuPage (menu)", backs[1]);
                Assert.StartsWith("page: LearnModeSelectorPage", backs[3]);

                string[] keys = output.Split("> key VOLUMEDOWN\n", StringSplitOptions.None);
                // The first key press comes before the option is enabled, so the carousel stays on
                // its first question.
                Assert.Contains("carousel 1/3", keys[1]);
                Assert.Contains("carousel 2/3", keys[2]);
            }
        }
    }
}
