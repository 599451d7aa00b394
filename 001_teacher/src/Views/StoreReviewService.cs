using Plugin.StoreReview;
using Xamarin.Essentials;

namespace teacher.Views
{
    /// <summary>
    /// Asks the user to rate the app on its store page.
    /// </summary>
    public static class StoreReviewService
    {
        public static void PromptUser()
        {
            if (CrossStoreReview.IsSupported)
                CrossStoreReview.Current.OpenStoreReviewPage(AppInfo.PackageName);
        }
    }
}
