/*
 * Supplies SqxStreamInfo values to callers through an abstraction.
 */
namespace NativeAPIs.ManagedSqx.Streaming.Interfaces
{
    public interface ISqxStreamInfoFactory
    {
        SqxStreamInfo CreateSqxStreamInfo();
    }
}
