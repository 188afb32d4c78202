/*
 * Numbers the stream protocols, with UDP as zero and RTSP as one.
 */
namespace NativeAPIs.ManagedSqx.Streaming
{
    public enum SqxStreamProtocol
    {
        SqxStreamUdp = 0,
        SqxStreamRtsp = 1
    }
}
