using System;

namespace DesktopServer.Core.Enums
{
    [Flags]
    public enum WallStartupFlags
    {
        None = 0,
        DebugWalls = 1,
        HoldWalls = 2
    }
}
