/*
 * Numbers the transport protocols, with zero for unknown and RTP as one.
 */
namespace NativeAPIs.ManagedSqx.Streaming
{
    public enum SqxTransportProtocol
    {
        Unknown = 0,
        Rtp = 1
    }
}
