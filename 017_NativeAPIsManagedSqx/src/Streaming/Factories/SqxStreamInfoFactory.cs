using System.Runtime.InteropServices;
using NativeAPIs.ManagedSqx.Streaming.Interfaces;

namespace NativeAPIs.ManagedSqx.Streaming.Factories
{
    public class SqxStreamInfoFactory : ISqxStreamInfoFactory
    {
        public SqxStreamInfo CreateSqxStreamInfo()
        {
            return new SqxStreamInfo { Size = (uint)Marshal.SizeOf<SqxStreamInfo>() };
        }
    }
}
