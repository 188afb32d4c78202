/*
 * Converts a WallTopologyDto into the WallTopology domain model, using System.Drawing rectangles.
 */
using System.Drawing;
using System.Linq;
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.WallServer;
using Core.Utility;

namespace Client.ServiceReference.Translators
{
    public class WallTopologyDtoTranslator : IWallTopologyDtoTranslator
    {
        public WallTopology Translate(WallTopologyDto wallDto)
        {
            ValueGuard.ThrowIfNull(wallDto,nameof(wallDto));

            // WallBounds always starts at 0,0 and takes only the DTO's width and height. For
            // example, bounds of X 100, Y 50, 1920 by 1080 become 0, 0, 1920, 1080. Screen
            // rectangles keep their positions. A null WallBounds or ScreenRectangles throws here.
            var wallTopology = new WallTopology
            {
                WallBounds = new Rectangle(new Point(0, 0),new Size(wallDto.WallBounds.Width, wallDto.WallBounds.Height)),
                ScreenRectangles = wallDto.ScreenRectangles.Select(s => new Rectangle(s.X, s.Y, s.Width, s.Height)).ToList(),
                DisplayControlSupported = wallDto.DisplayControlSupported
            };

            return wallTopology;
        }
    }
}
