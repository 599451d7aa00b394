// Stand-in for the Xamarin.CommunityToolkit namespaces that the project imports (using) but takes
// nothing from. A namespace exists only with a type in it, so each holds an empty internal class.
namespace Xamarin.CommunityToolkit.Extensions
{
    static class Placeholder
    {
    }
}

namespace Xamarin.CommunityToolkit.UI.Views
{
    static class Placeholder
    {
    }
}

namespace Xamarin.CommunityToolkit.UI.Views.Options
{
    static class Placeholder
    {
    }
}

namespace Xamarin.CommunityToolkit.Behaviors
{
    static class Placeholder
    {
    }
}
