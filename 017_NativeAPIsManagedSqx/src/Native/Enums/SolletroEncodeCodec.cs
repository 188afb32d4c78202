/*
 * Numbers the encoder codec choices, with zero for an unknown codec.
 */
namespace NativeAPIs.ManagedSqx.Native.Enums
{
    public enum SolletroEncodeCodec
    {
        DGCENCCODEC_UNKNOWN = 0,
        DGCENCCODEC_H264 = 1,
        DGCENCCODEC_H265 = 2
    }
}
