/*
 * Supplies StreamParams values to callers through an abstraction.
 */
namespace NativeAPIs.ManagedSqx.Streaming.Interfaces
{
    public interface IStreamParamsFactory
    {
        StreamParams CreateStreamParams();
    }
}
