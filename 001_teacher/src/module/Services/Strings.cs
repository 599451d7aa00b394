/*
 * Provides marathon and order page texts in two ways: a key lookup through GetString for the
 * marathon list entries, and named static properties for the rest. Both return fixed Russian
 * strings.
 */
using System.Collections.Generic;

namespace teacher.module.Services
{
    /// <summary>
    /// Texts of the marathon list and the order pages.
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// Case-sensitive table, so "marathons" is not found while "Marathons" is.
        /// </summary>
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>
        {
            { "Marathons", "Марафоны" },
            { "MarathonCreate", "Новый марафон" },
            { "MarathonCreateInfo", "Соберите свой набор вопросов из выбранных тем" },
        };

        /// <summary>
        /// An unknown key is returned as it is.
        /// </summary>
        public static string GetString(string key)
        {
            // A null key returns null without calling TryGetValue, and an unknown key comes back
            // unchanged.
            return key != null && strings.TryGetValue(key, out var value) ? value : key;
        }

        public static string Warning => "Внимание";
        public static string NoEmailError => "Введите правильный адрес электронной почты";
        public static string Ok => "ОК";
        public static string Error => "Ошибка";
        public static string ServerUnreachableError => "Сервер недоступен, попробуйте позже";
        public static string Loading => "Загрузка...";
        public static string SpecialOffer => "Специальное предложение";
        public static string TrialOffer => "Пробный период";
        public static string OfferError => "Не удалось получить предложение";
        /// <summary>
        /// Ends with a space so the formatted date can follow directly.
        /// </summary>
        public static string Marathon => "Марафон от ";
        /// <summary>
        /// The date format of the marathon names.
        /// </summary>
        public static string DateTime => "dd.MM.yyyy HH:mm";
        /// <summary>
        /// Returns the same text as Warning under a different name.
        /// </summary>
        public static string Alert => "Внимание";
        public static string MarathonListFilled => "Список марафонов заполнен. Удалите один из марафонов, чтобы создать новый";
        public static string DeleteMarathon => "Удалить марафон";
        public static string EditMarathon => "Изменить марафон";
        public static string Action => "Действие";
        public static string Cancel => "Отмена";
        public static string ImmediateStart => "Быстрый старт";
        /// <summary>
        /// Completed and Errors end with a colon and a space so a count can be appended.
        /// </summary>
        public static string Completed => "Пройдено: ";
        public static string Errors => "Ошибок: ";
    }
}
