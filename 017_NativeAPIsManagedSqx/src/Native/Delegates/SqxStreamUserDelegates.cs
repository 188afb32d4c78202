using System;
using NativeAPIs.ManagedSqx.Snapshot.Structs;

namespace NativeAPIs.ManagedSqx.Native.Delegates
{
    public delegate SqxErrorCode SqxSupplySample(IntPtr userData, ref SolletroMediaSample sample);

    public delegate SqxErrorCode SqxReturnSample(IntPtr userData, ref SolletroMediaSample sample);

    public delegate void SqxStreamErrorHander(IntPtr sqxOpenStreamHandle, SqxErrorCode sqxErrorCode, IntPtr userData);
}
