/*
 * Numbers the kinds of buffer header, with zero meaning unknown.
 */
namespace NativeAPIs.ManagedSqx.Snapshot.Enums
{
    public enum SolletroBufferHeaderType
    {
        SolletroBufferHeaderTypeUnknown = 0,
        SolletroBufferHeaderTypeMemory = 1,
        SolletroBufferHeaderTypeSgt = 2
    }
}
