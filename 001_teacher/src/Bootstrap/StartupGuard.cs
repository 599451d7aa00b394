/*
 * Static startup hook; Initialize performs no work and leaves initialized false.
 */
using System.IO.Compression;

namespace Bootstrap
{
    internal class StartupGuard
    {
        private static bool initialized = false;

        internal static void Initialize()
        {
        }
    }
}
