namespace teacher.Views
{
    public static class CustomInfoPage
    {
        /// <summary>
        /// The menu category of the review, about and developer entries.
        /// </summary>
        public static string reviewCategory => "Информация";
    }
}
