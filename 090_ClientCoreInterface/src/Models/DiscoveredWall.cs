/*
 * Plain data record of one wall found on a discovered server: its identity, name, ports, online
 * flag, configuration state and screen rectangles, with no logic.
 */
namespace Client.Core.Interface.Models
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using Shared.Data.Enums;

    public class DiscoveredWall
    {
        public Guid WallId { get; set; }

        public string WallName { get; set; }

        public int WallPort { get; set; }

        public int CliPort { get; set; }

        public bool IsOnline { get; set; }

        public WallConfigState WallStatus { get; set; }

        public List<Rectangle> Screens { get; set; }
    }
}
