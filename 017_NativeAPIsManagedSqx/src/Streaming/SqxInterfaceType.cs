/*
 * Numbers the interface kinds starting at one, so no member has the value zero.
 */
namespace NativeAPIs.ManagedSqx.Streaming
{
    public enum SqxInterfaceType
    {
        SqxCpu = 1,
        SqxCopro = 2,
        NETWORK_STREAMING = 3
    }
}
