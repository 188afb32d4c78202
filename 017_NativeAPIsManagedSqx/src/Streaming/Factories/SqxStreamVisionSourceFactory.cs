using System.Runtime.InteropServices;
using NativeAPIs.ManagedSqx.Streaming.Interfaces;

namespace NativeAPIs.ManagedSqx.Streaming.Factories
{
    public class SqxStreamVisionSourceFactory : ISqxStreamVisionSourceFactory
    {
        public SqxStreamVisionSource CreateSqxStreamVisionSource()
        {
            return new SqxStreamVisionSource { Size = (uint)Marshal.SizeOf<SqxStreamVisionSource>() };
        }
    }
}
