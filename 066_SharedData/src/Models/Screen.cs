/*
 * One screen's colour depth, order, refresh rate and its rectangles relative to the desktop and to
 * its group.
 */
using System.Drawing;

namespace Shared.Data.Models
{
    public class Screen
    {
        public short BitsPerPixel { get; set; }
        public short Order { get; set; }
        public short RefreshRate { get; set; }
        public Rectangle RelativeDesktopLocation { get; set; }
        public Rectangle RelativeGroupLocation { get; set; }
    }
}
