/*
 * Plain holder describing a discovered wall: its id, name, port, online flag, configuration status
 * and screen rectangles.
 */
using Shared.Data.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Shared.Data.Discovery {
    public class DiscoveredWallDto {
        public Guid WallId { get; set; }

        public string WallName { get; set; }
        public int WallPort { get; set; }

        public bool IsOnline { get; set; }

        public WallConfigState WallStatus { get; set; }

        /// <summary>
        /// Null until set, since no constructor creates the list.
        /// </summary>
        public List<Rectangle> Screens { get; set; }
    }
}
