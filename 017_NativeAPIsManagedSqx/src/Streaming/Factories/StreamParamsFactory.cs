using System.Runtime.InteropServices;
using NativeAPIs.ManagedSqx.Streaming.Interfaces;

namespace NativeAPIs.ManagedSqx.Streaming.Factories
{
    public class StreamParamsFactory : IStreamParamsFactory
    {
        public StreamParams CreateStreamParams()
        {
            return new StreamParams { Size = (uint)Marshal.SizeOf<StreamParams>() };
        }
    }
}
