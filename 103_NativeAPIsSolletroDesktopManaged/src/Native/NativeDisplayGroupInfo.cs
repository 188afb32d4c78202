/*
 * Part of the stand-in for the SOLLETRO display driver's desktop API (see SolletroDesktopManaged):
 * what the driver reports of one display group.
 */
using System;

namespace NativeAPIs.SolletroDesktopManaged.Native
{
    public struct NativeDisplayGroupInfo
    {
        public string Name;
        public Guid Identifier;
        public int OffsetX;
        public int OffsetY;
        public uint Width;
        public uint Height;
    }
}
