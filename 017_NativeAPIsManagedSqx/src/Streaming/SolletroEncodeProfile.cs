/*
 * Numbers the encoder profiles from baseline at one up to high at four, with zero for unknown.
 */
namespace NativeAPIs.ManagedSqx.Streaming
{
    public enum SolletroEncodeProfile
    {
        SolletroEncodeProfileUnknown = 0,
        SolletroEncodeProfileBaseline = 1,
        SolletroEncodeProfileMain = 2,
        SolletroEncodeProfileExtended = 3,
        SolletroEncodeProfileHigh = 4
    }
}
