namespace teacher.module.Models
{
    /// <summary>
    /// Pages as ids of MainPage.NavigateFromMenu.
    /// </summary>
    public enum PageEnum
    {
        // No id opens the marathon list itself; Landing is where marathons are continued from.
        marathonListPage = 5,
    }
}
