// Stand-in for the pinch-zoom image libraries. The project only imports their namespaces and calls
// none of their members, so each namespace holds one internal placeholder type.
namespace Xamarin.Forms.PinchZoomImage
{
    internal static class Placeholder
    {
    }
}

namespace Xamarin.Forms.PinchZoom
{
    internal static class Placeholder
    {
    }
}
