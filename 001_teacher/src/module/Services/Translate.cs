namespace teacher.module.Services
{
    /// <summary>
    /// Texts of the document page: search, bookmarks and the premium notice.
    /// </summary>
    public static class Translate
    {
        public static string PremiumFeature => "Эта функция доступна в полной версии";
        public static string GotoPremium => "Перейти к полной версии";
        public static string Cancel => "Отмена";
        public static string RemoveBookmark => "Удалить закладку?";
        public static string Remove => "Удалить";
        public static string Error => "Ошибка";
        public static string TitleOfBookmark => "Название закладки";
        public static string Save => "Сохранить";
        public static string AddedBookmark => "Закладка добавлена";
        public static string NothingFound => "Ничего не найдено";
        /// <summary>
        /// {0} is the one-based position of the match, {1} the number of matches.
        /// </summary>
        public static string FoundXofY => "Найдено {0} из {1}";
        public static string DoSearch => "Введите текст для поиска";
    }
}
