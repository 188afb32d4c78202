/*
 * Holds Win32 window style flags, extended style flags and the GetWindow codes for the next or
 * previous window; upper-case members are aliases sharing the same values.
 */
using System;

namespace Shared.Native.Enums
{
    [Flags]
    public enum WsConstants : int
    {
        WsChild = 0x40000000,
        WsClipChildren = 0x02000000,
        WsVisible = 0x10000000,
        HostId = 0x02,
        WS_CHILD = WsChild,
        WS_CLIPCHILDREN = WsClipChildren,
        WS_VISIBLE = WsVisible
    }
    [Flags]
    public enum WsExtendedConstants : int
    {
        WsExDefault = 0x0,
        WsExTransparent = 0x00000020,
        WS_EX_TRANSPARENT = WsExTransparent
    }
    public enum GetWindowFlags : int
    {
        NextWindow = 2,
        PrevWindow = 3
    }
}
