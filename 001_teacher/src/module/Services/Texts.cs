using System.Collections.Generic;

namespace teacher.module.Services
{
    /// <summary>
    /// Texts of the errors and favourites list.
    /// </summary>
    public static class Texts
    {
        static readonly Dictionary<string, string> texts = new Dictionary<string, string>
        {
            { "delete_", "Удалить" },
            { "clear_", "Очистить " },
            { "cancel_", "Отмена" },
            { "loading_", "Загрузка..." },
            { "clear_all_?", "Очистить весь список?" },
            { "marathonTip", "Из вопросов этого списка можно собрать марафон и пройти их ещё раз." },
        };

        /// <summary>
        /// An unknown key is returned as it is.
        /// </summary>
        public static string get(string key)
        {
            return key != null && texts.TryGetValue(key, out var value) ? value : key;
        }
    }
}
