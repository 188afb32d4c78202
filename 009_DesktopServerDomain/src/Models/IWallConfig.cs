using System;
using System.Collections.Generic;
using DesktopServer.Domain.Validation.ValidationCodes;
using Shared.Data.Enums;

namespace DesktopServer.Domain.Models
{
    public interface IWallConfig
    {
        string WallName { get; }
        ushort WallPort { get; }
        ushort CLIPort { get; }
        ushort CollaborationPort { get; }
        bool AutoStart { get; }
        bool ShowInWebUi { get; }
        bool IsPartition { get; }
        DisplayGroup DisplayGroup { get; }
        DateTime LastUpdated { get; }
        WallConfigState State { get; }
        List<ValidationCodeFlyWeight> ValidationFailures { get; }
    }
}
