/*
 * Converts the domain wall topology into the web API's WallTopologyDto. The wall's
 * desktop-relative bounds become a size, each screen rectangle becomes a RectangleDto, and the
 * display-control flag is passed through.
 */
namespace Server.Data.Translators
{
    using Core.Utility;

    using Server.WebAPI.Interface.Models;

    using System.Linq;

    using WebAPI.Interface.Models.Primitives;

    internal sealed class WallTopologyTranslator : IWallTopologyTranslator
    {
        public WallTopologyDto Translate(Domain.Models.IWallTopology wallTopology)
        {
            // Checked first, so a null topology fails here rather than at the first member access.
            ValueGuard.ThrowIfNull(wallTopology, nameof(wallTopology));

            // Only the width and height of the bounds are kept; their position is dropped. Screen
            // rectangles keep their order and are materialised with ToList, so a null
            // ScreenRectangles throws from Select.
            var result = new WallTopologyDto
                   {
                       WallBounds = new SizeDto
                                   {
                                       Height = wallTopology.DesktopRelativeBounds.Height,
                                       Width = wallTopology.DesktopRelativeBounds.Width
                                   },
                                   ScreenRectangles = wallTopology.ScreenRectangles.Select(s => new RectangleDto
                                                                                                  {
                                                                                                      X=s.X,
                                                                                                      Y = s.Y,
                                                                                                      Width = s.Width,
                                                                                                      Height = s.Height
                                                                                                  }).ToList(),
                   DisplayControlSupported = wallTopology.DisplayControlSupported
                   };

            return result;
        }
    }
}
