using System.Runtime.InteropServices;
using NativeAPIs.ManagedSqx.Streaming.Interfaces;

namespace NativeAPIs.ManagedSqx.Streaming.Factories
{
    public class SqxStreamUserFactory : ISqxStreamUserFactory
    {
        public SqxStreamUser CreateSqxStreamUser()
        {
            return new SqxStreamUser { Size = (uint)Marshal.SizeOf<SqxStreamUser>() };
        }
    }
}
