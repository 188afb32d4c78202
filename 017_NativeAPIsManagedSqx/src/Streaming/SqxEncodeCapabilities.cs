/*
 * Declares only None, with value zero, for encoder capabilities.
 */
namespace NativeAPIs.ManagedSqx.Streaming
{
    public enum SqxEncodeCapabilities
    {
        None = 0,
    }
}
