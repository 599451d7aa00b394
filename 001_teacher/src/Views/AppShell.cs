using System;
using System.Threading.Tasks;

namespace teacher.Views
{
    /// <summary>
    /// Holds the step to run after the current page; ErrorsPage's favourite-row handler sets it.
    /// </summary>
    public static class AppShell
    {
        public static Func<Task> NextPage;
    }
}
