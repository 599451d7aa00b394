// Stand-in for FFImageLoading.Forms: CachedImage is a plain Xamarin.Forms Image (no cache is needed
// for the sources the app gives it), CachedImageRenderer.Init is the head's set-up call, and the
// FFImageLoading namespace, which the project only imports, is declared.
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
    }
}

namespace FFImageLoading.Forms.Platform
{
    public static class CachedImageRenderer
    {
        public static void Init(bool enableFastRenderer)
        {
        }
    }
}

namespace FFImageLoading
{
    // A namespace exists only with a type in it.
    static class Placeholder
    {
    }
}
