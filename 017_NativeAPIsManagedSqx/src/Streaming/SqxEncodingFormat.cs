/*
 * Numbers the encoding formats, with separate unknown and don't-care values before H264.
 */
namespace NativeAPIs.ManagedSqx.Streaming
{
    public enum SqxEncodingFormat
    {
        Unknown = 0,
        DontCare = 1,
        H264 = 2
    }
}
