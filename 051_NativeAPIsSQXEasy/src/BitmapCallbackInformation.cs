using System;
using System.Drawing;
using System.Threading;
using NativeAPIs.ManagedSqx.Snapshot.Structs;
using NativeAPIs.Shared.Windows;

namespace NativeAPIs.SQXEasy
{
    internal struct BitmapCallbackInformation
    {
        public AutoResetEvent SnapShotCompleted { get; set; }
        public int Error { get; set; }
        public ulong Id { get; set; }
        public SqxSnapshotParams SnapshotParams { get; set; }
        public IntPtr SnapshotParamsPointer { get; set; }
        public BitmapInfoHeader BitmapInfoHeader { get; set; }
        public Bitmap Bitmap { get; set; }
    }
}
