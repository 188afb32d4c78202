/*
 * Describes a wall's stored configuration: identity, ports, desktop and screen geometry, storage
 * directory, last update time, display control support, startup layout choice and frame model.
 * Only the storage directory, the three layout startup members and the frame model can be set.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace Server.Domain.Models
{
    using Server.Domain.Models.Frame;

    using Shared.Data.Enums;

    public interface IWallConfig
    {
        Guid WallId { get; }

        string WallName { get; }

        ushort CLIPort { get; }

        ushort CollaborationPort { get; }

        ushort WallPort { get; }

        Rectangle DesktopRelativeBounds { get; }

        List<Rectangle> ScreenRectangles { get; }

        string WallStorageDirectory { get; set; }

        DateTime LastUpdated { get; }

        bool DisplayControlSupported { get; }

        LayoutOnStartup OpenLayoutOnStartup { get; set; }

        Guid LastLayoutId { get; set; }

        Guid SpecifiedLayoutId { get; set; }

        WallFrameModel FrameModel { get; set; }
    }
}
