using System;

namespace Shared.Native.Enums
{
    [Flags]
    public enum WsConstants : int
    {
        WS_CHILD = 0x40000000,
        WS_CLIPCHILDREN = 0x02000000,
        WS_VISIBLE = 0x10000000,
        HostId = 0x02,
    }
    [Flags]
    public enum WsExtendedConstants : int
    {
        WsExDefault = 0x0,
        WS_EX_TRANSPARENT = 0x00000020
    }
    public enum GetWindowFlags : int
    {
        NextWindow = 2,
        PrevWindow = 3
    }
}
