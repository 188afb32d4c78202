/*
 * Snap-target layout: wall bounds, screen and control-screen rectangles, and a merged WPF geometry
 * of the screens.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Rect = System.Windows.Rect;

namespace Client.Domain.Models
{
    /// <summary>
    /// Describes the topology of the snap targets we have.
    /// </summary>
    public class WallTopology
    {
        public Rectangle WallBounds { get; set; }

        /// <summary>
        /// ScreensGeometry rebuilds from this list on each read, unioning one rectangle per screen
        /// into an empty PathGeometry; an empty list gives an empty geometry, and two 1920x1080
        /// screens at x 0 and 1920 give one 3840x1080 outline.
        /// </summary>
        public List<Rectangle> ScreenRectangles { get; set; } = new List<Rectangle>();

        public List<Rectangle> ControlScreens { get; set; } = new List<Rectangle>();

        public bool DisplayControlSupported { get; set; }

        /// <summary>
        /// Gets the geometry of the whole wall.
        /// </summary>
        public PathGeometry ScreensGeometry =>
            ScreenRectangles.Select(s => new Rect(s.X, s.Y, s.Width, s.Height))
                .Aggregate(new PathGeometry(),
                    (wallGeometry, screenRect) => (PathGeometry)
                        System.Windows.Media.Geometry.Combine(wallGeometry,
                            new RectangleGeometry(screenRect),
                            GeometryCombineMode.Union,
                            Transform.Identity));
    }
}
