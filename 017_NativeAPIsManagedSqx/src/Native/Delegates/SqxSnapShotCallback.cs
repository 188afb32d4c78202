using NativeAPIs.ManagedSqx.Snapshot.Structs;

namespace NativeAPIs.ManagedSqx.Native.Delegates
{
    public delegate SqxErrorCode SqxSnapShotCallback(SqxErrorCode error, ulong userData, ref SolletroMediaSample solletroMediaSample, ref SqxSnapshotParams snapshotParams);
}
