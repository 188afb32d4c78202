/*
 * Supplies SqxStreamVisionSource values to callers through an abstraction.
 */
namespace NativeAPIs.ManagedSqx.Streaming.Interfaces
{
    public interface ISqxStreamVisionSourceFactory
    {
        SqxStreamVisionSource CreateSqxStreamVisionSource();
    }
}
