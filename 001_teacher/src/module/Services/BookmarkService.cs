namespace teacher.module.Services
{
    public static class BookmarkService
    {
        /// <summary>
        /// The tag of the menu entries made for pinned bookmarks (MenuPage drops and rebuilds
        /// them by this tag).
        /// </summary>
        public const string bookmarksTag = "category_learning";
    }
}
