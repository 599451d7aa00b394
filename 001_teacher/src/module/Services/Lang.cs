/*
 * Looks up bookmark-list texts by string key in a fixed dictionary of Russian phrases.
 */
using System.Collections.Generic;

namespace teacher.module.Services
{
    /// <summary>
    /// Texts of the bookmark list.
    /// </summary>
    public static class Lang
    {
        static readonly Dictionary<string, string> texts = new Dictionary<string, string>
        {
            { "bk_rename", "Переименовать закладку" },
            { "bk_enter_name", "Введите новое название" },
            { "bk_delete_title", "Удаление закладки" },
            { "bk_confirm_delete", "Удалить эту закладку?" },
            { "bk_confirm_pinned", "Закреплённая закладка появится в боковом меню." },
            { "hint", "Подсказка" },
            { "save", "Сохранить" },
            { "cancel", "Отмена" },
            { "ok", "ОК" },
            { "yes", "Да" },
            { "no", "Нет" },
        };

        /// <summary>
        /// An unknown key is returned as it is.
        /// </summary>
        public static string Get(string key)
        {
            // A null key skips TryGetValue, which would throw on null, and comes back as null.
            // Matching is case-sensitive, so "OK" is not found.
            return key != null && texts.TryGetValue(key, out var value) ? value : key;
        }
    }
}
