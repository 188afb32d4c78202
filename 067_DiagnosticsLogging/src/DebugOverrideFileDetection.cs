/*
 * Reports whether a file named ENABLEDEBUGLOGGING sits in the application's base directory; its
 * contents are never read.
 */
using System.IO;

namespace Diagnostics.Logging
{
    public static class DebugOverrideFileDetection
    {
        public static bool DebugOverrideFilePresent()
        {
            string file = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ENABLEDEBUGLOGGING");
            return File.Exists(file);
        }
    }
}
