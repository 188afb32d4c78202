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
    }
    [Flags]
    public enum WsExtendedConstants : int
    {
        WsExDefault = 0x0,
        WsExTransparent = 0x00000020
    }
    public enum GetWindowFlags : int
    {
        NextWindow = 2,
        PrevWindow = 3
    }
}
