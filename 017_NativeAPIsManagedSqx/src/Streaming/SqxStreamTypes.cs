/*
 * Numbers the stream input kinds from zero, with LIVE taking the value four.
 */
namespace NativeAPIs.ManagedSqx.Streaming
{
    public enum SqxStreamTypes
    {
        SqxVisionInput = 0,
        SqxDesktopInput = 1,
        SqxUserInput = 2,
        SqxNetwork = 3,
        LIVE = 4
    }
}
