using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Server.Domain.Models
{
    /// <summary>
    ///     Gives information about the location and arrangement of monitors
    ///     within a video wall.
    /// </summary>
    public class WallTopology : IWallTopology
    {
        public WallTopology(IWallConfig wallConfig)
        {
            DesktopRelativeBounds = wallConfig.DesktopRelativeBounds;
            ScreenRectangles = wallConfig.ScreenRectangles?.Select(s =>
                                                                   {
                                                                       int screenX = s.X - DesktopRelativeBounds.X;
                                                                       int screenY = s.Y - DesktopRelativeBounds.Y;
                                                                       return new Rectangle(screenX, screenY, s.Width, s.Height);
                                                                   })
                                                 .ToList() ??
                                new List<Rectangle>();
            DisplayControlSupported = wallConfig.DisplayControlSupported;
        }

        /// <summary>
        ///     Gets the rectangle of this display groups desktop space.
        /// </summary>
        /// <remarks>
        ///     This has size and location relative to another monitor in the system.
        /// </remarks>
        public Rectangle DesktopRelativeBounds { get; }

        /// <summary>
        ///     Gets the monitor rectangles of this display group
        /// </summary>
        /// <remarks>
        ///     These rectangles are all normalized such that:
        ///     <example>
        ///         <para>display:{0,0,800,600} could become display:{0,0,800,600},</para>
        ///         <para>display2:{1000,400,800,600} would become display2:{200,400,800,600}</para>
        ///     </example>
        /// </remarks>
        public IReadOnlyList<Rectangle> ScreenRectangles { get; }

        /// <summary>
        ///     Gets whether or not the graphics adapter supports a display control function.
        /// </summary>
        public bool DisplayControlSupported { get; set; }

        public override string ToString()
        {
            string relativeBoundsString = string.Format("DesktopRelativeBounds: {0}{1}Screen Rectangles:", DesktopRelativeBounds, Environment.NewLine);
            foreach (var rect in ScreenRectangles)
                relativeBoundsString += string.Format("{0}{1}", Environment.NewLine, rect);
            return relativeBoundsString;
        }
    }
}
