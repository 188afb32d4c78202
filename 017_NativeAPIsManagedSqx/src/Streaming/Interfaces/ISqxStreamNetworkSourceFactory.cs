/*
 * Supplies SqxStreamNetworkSource values to callers through an abstraction.
 */
namespace NativeAPIs.ManagedSqx.Streaming.Interfaces
{
    public interface ISqxStreamNetworkSourceFactory
    {
        SqxStreamNetworkSource CreateSqxStreamNetworkSource();
    }
}
