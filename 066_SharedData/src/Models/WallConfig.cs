/*
 * Persisted settings for one wall: identity, ports, start-up and visibility flags, partition flag,
 * display group and bounds, screen rectangles, storage directory, layout and display control
 * settings, and frame appearance.
 */
using Shared.Data.Models.Sources;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Shared.Data.Models
{
    public class WallConfig
    {
        /// <summary>
        /// Creates the two settings objects so they are non-null from the start and shows the wall
        /// in the web UI by default; DisplayGroup, ScreenRectangles and FrameModel stay null.
        /// </summary>
        public WallConfig()
        {
            DisplayControlSettings = new DisplayControlSettings();
            LayoutSettings = new LayoutSettings();
            ShowInWebUi = true;
        }

        public string Id { get; set; }

        public Guid WallId { get; set; }

        public string WallName { get; set; }

        /// <summary>
        /// Ports are ushort, limiting them to 0 through 65535.
        /// </summary>
        public ushort WallPort { get; set; }

        public ushort CLIPort { get; set; }

        public ushort CollaborationPort { get; set; }

        public bool AutoStart { get; set; }

        public bool ShowInWebUi { get; set; }

        public bool IsPartition { get; set; }

        public DisplayControlSettings DisplayControlSettings { get; set; }

        public DisplayGroup DisplayGroup { get; set; }

        public Rectangle DisplayGroupRelativeBounds { get; set; }

        public Rectangle DesktopRelativeBounds { get; set; }

        public List<Rectangle> ScreenRectangles { get; set; }

        public string WallStorageDirectory { get; set; }

        public LayoutSettings LayoutSettings { get; set; }

        public bool Deleted { get; set; }

        public DateTime LastUpdated { get; set; }

        public string WallIconName { get; set; }

        public string WallColourName { get; set; }

        public WallFrameDataModel FrameModel { get; set; }
    }
}
