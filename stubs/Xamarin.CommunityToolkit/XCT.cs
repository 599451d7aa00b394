// Stand-in for Xamarin.CommunityToolkit.Helpers.XCT: the toolkit needs no set-up here.
namespace Xamarin.CommunityToolkit.Helpers
{
    public static class XCT
    {
        public static void Init()
        {
        }
    }
}
