/*
 * Gives a read-only view of wall geometry: desktop bounds, each screen's rectangle and display
 * control support.
 */
using System.Drawing;
using System.Collections.Generic;

namespace Server.Domain.Models
{
    public interface IWallTopology
    {
        Rectangle DesktopRelativeBounds { get; }

        IReadOnlyList<Rectangle> ScreenRectangles { get; }

        bool DisplayControlSupported { get; }
    }
}
