using System.Runtime.InteropServices;
using NativeAPIs.ManagedSqx.Streaming.Interfaces;

namespace NativeAPIs.ManagedSqx.Streaming.Factories
{
    public class SqxInterfaceSpecFactory : ISqxInterfaceSpecFactory
    {
        public SqxInterfaceSpec CreateSqxInterfaceSpec()
        {
            return new SqxInterfaceSpec { Size = (uint)Marshal.SizeOf<SqxInterfaceSpec>() };
        }
    }
}
