using System.Runtime.InteropServices;
using NativeAPIs.ManagedSqx.Streaming.Interfaces;

namespace NativeAPIs.ManagedSqx.Streaming.Factories
{
    public class SqxStreamDesktopSourceFactory : ISqxStreamDesktopSourceFactory
    {
        public SqxStreamDesktopSource CreateSqxStreamDesktopSource()
        {
            return new SqxStreamDesktopSource { Size = (uint)Marshal.SizeOf<SqxStreamDesktopSource>() };
        }
    }
}
