/*
 * Maps each LangKeys value to a fixed Russian message for the login and activation screens through
 * a read-only dictionary lookup.
 */
using System.Collections.Generic;

namespace teacher.module.Services
{
    /// <summary>
    /// Keys of the user-page texts; each member has an entry in the AppTools table.
    /// </summary>
    public enum LangKeys
    {
        enterValidEmail,
        containsIncorrectCharsLogin,
        containsIncorrectCharsPass,
        sessionChanged,
        incorrectData,
        willInstallUpdate,
        thanksForBuying,
        notUsingStarterPack,
        error,
        time,
        likeProblemWithActivate,
        pleaseDescribeMoreAboutProblem,
    }

    /// <summary>
    /// Texts of the user (login and activation) page.
    /// </summary>
    public static class AppTools
    {
        /// <summary>
        /// Built once by the static initializer and never written again in this class.
        /// </summary>
        static readonly Dictionary<LangKeys, string> texts = new Dictionary<LangKeys, string>
        {
            { LangKeys.enterValidEmail, "Введите правильный адрес электронной почты" },
            { LangKeys.containsIncorrectCharsLogin, "Логин короче трёх символов или содержит недопустимые символы" },
            { LangKeys.containsIncorrectCharsPass, "Пароль короче трёх символов или содержит недопустимые символы" },
            { LangKeys.sessionChanged, "Вход выполнен" },
            { LangKeys.incorrectData, "Неверный логин или пароль" },
            { LangKeys.willInstallUpdate, "Сейчас будет установлено обновление приложения" },
            { LangKeys.thanksForBuying, "Спасибо за покупку!" },
            { LangKeys.notUsingStarterPack, "Стартовый набор не используется на этом устройстве" },
            { LangKeys.error, "Ошибка" },
            { LangKeys.time, "Время" },
            { LangKeys.likeProblemWithActivate, "\nПохоже, возникла проблема с активацией." },
            { LangKeys.pleaseDescribeMoreAboutProblem, "Пожалуйста, опишите проблему подробнее." },
        };

        public static string getLocalized(LangKeys key)
        {
            // A key missing from the table falls back to the enum member's name, so a new LangKeys
            // value without a text shows as its identifier.
            return texts.TryGetValue(key, out var value) ? value : key.ToString();
        }
    }
}
