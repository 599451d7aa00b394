namespace teacher.module.Models
{
    /// <summary>
    /// Pages as ids of MainPage.NavigateFromMenu.
    /// </summary>
    public enum PageEnum
    {
        marathonListPage = 11,
    }
}
