/*
 * Supplies SqxStreamUser values to callers through an abstraction.
 */
namespace NativeAPIs.ManagedSqx.Streaming.Interfaces
{
    public interface ISqxStreamUserFactory
    {
        SqxStreamUser CreateSqxStreamUser();
    }
}
