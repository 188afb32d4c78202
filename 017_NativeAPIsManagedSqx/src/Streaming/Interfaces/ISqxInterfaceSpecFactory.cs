/*
 * Supplies SqxInterfaceSpec values to callers through an abstraction.
 */
namespace NativeAPIs.ManagedSqx.Streaming.Interfaces
{
    public interface ISqxInterfaceSpecFactory
    {
        SqxInterfaceSpec CreateSqxInterfaceSpec();
    }
}
