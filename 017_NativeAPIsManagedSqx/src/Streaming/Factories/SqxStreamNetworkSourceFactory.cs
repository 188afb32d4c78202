using System.Runtime.InteropServices;
using NativeAPIs.ManagedSqx.Streaming.Interfaces;

namespace NativeAPIs.ManagedSqx.Streaming.Factories
{
    public class SqxStreamNetworkSourceFactory : ISqxStreamNetworkSourceFactory
    {
        public SqxStreamNetworkSource CreateSqxStreamNetworkSource()
        {
            return new SqxStreamNetworkSource { Size = (uint)Marshal.SizeOf<SqxStreamNetworkSource>() };
        }
    }
}
