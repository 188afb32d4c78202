/*
 * Wall geometry: the overall bounds, a rectangle per screen, and whether display control is
 * supported.
 */
using Server.WebAPI.Interface.Models.Primitives;
using System.Collections.Generic;

namespace Server.WebAPI.Interface.Models
{
    public class WallTopologyDto
    {
        public SizeDto WallBounds { get; set; }
        public List<RectangleDto> ScreenRectangles { get; set; }
        public bool DisplayControlSupported { get; set; }
    }
}
