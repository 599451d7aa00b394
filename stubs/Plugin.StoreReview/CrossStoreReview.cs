// Stand-in for Plugin.StoreReview: there is no store app, so the store's review page is shown on the
// screen (MessagingCenter "Screen.Open", sender type object, args the market URI).
using Plugin.StoreReview.Abstractions;
using Xamarin.Forms;

namespace Plugin.StoreReview.Abstractions
{
    public interface IStoreReview
    {
        void OpenStoreReviewPage(string appId);
    }
}

namespace Plugin.StoreReview
{
    public static class CrossStoreReview
    {
        public static bool IsSupported => true;

        public static IStoreReview Current { get; } = new StoreReviewImplementation();
    }

    sealed class StoreReviewImplementation : IStoreReview
    {
        public void OpenStoreReviewPage(string appId) =>
            MessagingCenter.Send<object, string>(this, "Screen.Open", "market://details?id=" + appId);
    }
}
