/*
 * Drives the profile page through a starter-pack offer read from a saved config and the refusal of
 * an empty activation code. It also checks that the order form rejects a bad e-mail before
 * reporting that the server cannot be reached.
 */
using System;
using teacher.module.Services;
using Xunit;

namespace teacher.Tests
{
    public class UserTests
    {
        [Fact]
        public void TheUserPageShowsTheStarterPackAndRefusesAnEmptyCode()
        {
            using (var app = new App())
            {
                // A config saved by an earlier start offers a starter pack.
                Environment.SetEnvironmentVariable("TEACHER_DATA", app.data);
                Prefs.Save(new AppConfig { starterPackString = "Стартовый набор −50%" }, "app_config");
                // TEACHER_DATA is set only around the save, so Prefs writes into this app's data
                // folder and the variable does not carry over into later code in the process.
                Environment.SetEnvironmentVariable("TEACHER_DATA", null);

                string output = app.Run("wait 1", "tap 1", "menu", "tap Профиль", "tap Активировать");
                Assert.Contains("Стартовый набор −50%", App.After(output, "tap Профиль"));
                Assert.Contains("Код активации ключа введен не правильно.", App.After(output, "tap Активировать"));
            }
        }

        [Fact]
        public void TheOrderFormChecksTheEmailThenSaysTheServerCannotBeReached()
        {
            using (var app = new App())
            {
                // Answering ОК closes the e-mail warning so the second address can be typed into
                // the same field.
                string output = app.Run("wait 1", "tap 1", "menu", "tap Профиль", "tap 4", "type 1 bad", "tap Проверить промокод",
                    "answer ОК", "type 1 user@mail.example", "tap Продолжить");
                Assert.Contains("Введите правильный адрес электронной почты", App.After(output, "tap Проверить промокод"));
                Assert.Contains("Сервер недоступен, попробуйте позже", App.After(output, "tap Продолжить"));
            }
        }
    }
}
