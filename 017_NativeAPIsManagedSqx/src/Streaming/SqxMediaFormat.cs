/*
 * Numbers the media formats: unknown is zero, don't-care is one and SDP is two.
 */
namespace NativeAPIs.ManagedSqx.Streaming
{
    public enum SqxMediaFormat
    {
        Unknown = 0,
        DontCare = 1,
        Sdp = 2
    }
}
