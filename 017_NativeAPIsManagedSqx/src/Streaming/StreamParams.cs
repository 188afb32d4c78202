/*
 * Encoder settings in native layout: level, profile, bitrate, key frame interval and affinity,
 * each following the leading Size field.
 */
using NativeAPIs.Shared.Encode.Enums;
using System.Runtime.InteropServices;

namespace NativeAPIs.ManagedSqx.Streaming
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct StreamParams
    {
        public uint Size;
        public SolletroEncodeLevel EncodeLevel;
        public SolletroEncodeProfile Profile;
        public uint Bitrate;
        public uint KeyFrameInterval;
        public uint EncodeAffinity;
    }
}
