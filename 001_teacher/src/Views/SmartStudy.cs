using System;
using System.Threading.Tasks;
using teacher.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

// What ExamSelectorPage.SmartStudyOnly calls when a database has no exam selector: the count of
// subcategories, the planning factor and the hand-over to the study app.
namespace teacher.task
{
    public class Task_WholeCat
    {
        public static Task_WholeCat MakeTask_WholeCat()
        {
            return new Task_WholeCat();
        }

        public Task<int> RunAsync_WholeCat_SubCatCount()
        {
            return Task.FromResult(DependencyService.Get<MockDataStore>().config.categories.Count);
        }
    }
}

namespace teacher.Views
{
    public static class SlotSelection
    {
        /// <summary>
        /// Days the study plan gives each category in one run of the slot algorithm.
        /// </summary>
        public static double DaysPerCatPerAlgoRun = 1;
    }

    public class CrossAppNav
    {
        public static CrossAppNav Instance { get; } = new CrossAppNav();

        /// <summary>
        /// Opens the address in the app that handles it; an address that is not absolute opens
        /// nothing.
        /// </summary>
        public void Navigate(string address)
        {
            if (Uri.TryCreate(address, UriKind.Absolute, out Uri uri))
                Launcher.OpenAsync(uri);
        }
    }
}
