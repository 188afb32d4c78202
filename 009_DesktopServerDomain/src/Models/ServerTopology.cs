/*
 * Holds the desktop's overall bounds together with its display groups and screens.
 */
using System.Collections.Generic;
using System.Drawing;

namespace DesktopServer.Domain.Models
{
    public class ServerTopology
    {
        public Rectangle DesktopBounds { get; set; }

        public List<DisplayGroup> DisplayGroups { get; set; }

        public List<Screen> Screens { get; set; }
    }
}
