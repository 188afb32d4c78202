using System.Runtime.InteropServices;
using NativeAPIs.ManagedSqx.Streaming.Interfaces;

namespace NativeAPIs.ManagedSqx.Streaming.Factories
{
    public class SqxUrlSpecFactory : ISqxUrlSpecFactory
    {
        public SqxUrlSpec CreateSqxUrlSpec()
        {
            return new SqxUrlSpec { Size = (uint)Marshal.SizeOf<SqxUrlSpec>() };
        }
    }
}
