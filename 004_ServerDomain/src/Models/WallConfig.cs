/*
 * Settable configuration record for a video wall: identity and ports, desktop and per-screen
 * bounds, storage directory, last update time, startup layout choice and frame model.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Server.Domain.Models.Frame;
using LayoutOnStartup = Shared.Data.Enums.LayoutOnStartup;

namespace Server.Domain.Models
{
    /// <summary>
    ///     Gives information about the location and arrangement of monitors
    ///     within a video wall.
    /// </summary>
    public class WallConfig : IWallConfig
    {
        /// <inheritdoc />
        public Guid WallId { get; set; }

        /// <inheritdoc />
        public string WallName { get; set; }

        /// <inheritdoc />
        public ushort WallPort { get; set; }

        /// <inheritdoc />
        public ushort CLIPort { get; set; }

        /// <inheritdoc />
        public ushort CollaborationPort { get; set; }

        /// <summary>
        /// WallTopology subtracts this rectangle's X and Y from each screen rectangle, so the
        /// screens become relative to the wall's desktop.
        /// </summary>
        public Rectangle DesktopRelativeBounds { get; set; }

        /// <summary>
        /// Nothing here initializes this list, so it stays null until assigned; WallTopology
        /// substitutes an empty list in that case.
        /// </summary>
        public List<Rectangle> ScreenRectangles { get; set; }

        public string WallStorageDirectory { get; set; }

        public DateTime LastUpdated { get; set; }

        public bool DisplayControlSupported { get; set; }

        public LayoutOnStartup OpenLayoutOnStartup { get; set; }

        public Guid LastLayoutId { get; set; }

        public Guid SpecifiedLayoutId { get; set; }

        public WallFrameModel FrameModel { get; set; }
    }
}
