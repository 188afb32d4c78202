/*
 * Supplies SqxStreamDesktopSource values to callers through an abstraction.
 */
namespace NativeAPIs.ManagedSqx.Streaming.Interfaces
{
    public interface ISqxStreamDesktopSourceFactory
    {
        SqxStreamDesktopSource CreateSqxStreamDesktopSource();
    }
}
