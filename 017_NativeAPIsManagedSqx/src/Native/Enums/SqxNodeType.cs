/*
 * Numbers the node kinds, pairing an input and an output for network, decoder and encoder.
 */
namespace NativeAPIs.ManagedSqx.Native.Enums
{
    public enum SqxNodeType
    {
        Unknown = 0,
        NetworkIn = 1,
        NetworkOut = 2,
        DecoderIn = 3,
        DecoderOut = 4,
        EncoderIn = 5,
        EncoderOut = 6
    }
}
