/*
 * Initializes the Xamarin Community Toolkit by calling XCT.Init.
 */
using Xamarin.CommunityToolkit.Helpers;

namespace teacher.Helpers
{
    internal sealed class ToolkitInitializer
    {
        public void Init()
        {
            XCT.Init();
        }
    }
}
