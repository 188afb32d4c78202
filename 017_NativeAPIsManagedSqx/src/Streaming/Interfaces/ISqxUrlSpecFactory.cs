/*
 * Supplies SqxUrlSpec values to callers through an abstraction.
 */
namespace NativeAPIs.ManagedSqx.Streaming.Interfaces
{
    public interface ISqxUrlSpecFactory
    {
        SqxUrlSpec CreateSqxUrlSpec();
    }
}
