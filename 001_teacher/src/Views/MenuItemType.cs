namespace teacher.Views
{
    /// <summary>
    /// Menu entries, as ids of MainPage.NavigateFromMenu (the same ids as
    /// teacher.module.Models.MenuElementType). Several entries share a page.
    /// </summary>
    public enum MenuItemType
    {
        Exercises = 1,      // AllQuestions: learning mode selector
        Learning = 1,
        Vocab = 2,          // Regulations: the reference document
        Browse = 3,         // Errors: the errors list
        QA = 4,
        RecentDay = 5,      // Landing
        Home = 5,
        Councils = 6,       // Favorite: the bookmarked questions
        Streaks = 7,        // ExamSelector
        My = 10,            // Activation: the user page
    }
}
