/*
 * Converts banner rectangles between client, wall and desktop coordinates. It clips a rectangle to
 * the wall's size, centres one on a drop point, shifts wall-relative positions by the wall's
 * desktop offset and works out a text margin. Wall bounds are read from the topology service on
 * every call, so each result follows the current topology. The public clip and centre calls reject
 * a width or height of zero or less before they hand off to the private helpers.
 */
using System.Drawing;
using Core.Utility;
using Core.Utility.Exceptions;
using Server.Core.Interface.Services;
using Server.Service.WallController.Interface.Asset;

namespace Server.Service.WallController.Operations.Banners
{
    public class BannerLocationConversionService : IBannerLocationConversionService
    {
        private readonly IWallTopologyService wallTopologyService;

        public BannerLocationConversionService(IWallTopologyService wallTopologyService)
        {
            this.wallTopologyService = wallTopologyService;
        }

        public Rectangle ClipRectToWallDimensions(Rectangle clientPosition)
        {
            ValueGuard.ThrowIfLessThanOrEqualTo(clientPosition.Width, 0, nameof(clientPosition.Width));
            ValueGuard.ThrowIfLessThanOrEqualTo(clientPosition.Height, 0, nameof(clientPosition.Height));

            return ClipToWallBounds(clientPosition);
        }

        public Rectangle CenterOnDropPoint(Rectangle clientPosition)
        {
            ValueGuard.ThrowIfLessThanOrEqualTo(clientPosition.Width, 0, nameof(clientPosition.Width));
            ValueGuard.ThrowIfLessThanOrEqualTo(clientPosition.Height, 0, nameof(clientPosition.Height));

            return CenterDropPosition(clientPosition, true);
        }

        public int GetMarginFromHeightAndFontSize(int height, int fontSizePx)
        {
            if (height < fontSizePx)
            {
                throw new BannersException("100058");
            }

            // The spare height is halved with a shift, so the text sits in the middle: height 50
            // and font 20 give (50 - 20) >> 1 = 15, and equal values give 0.
            return (height - fontSizePx) >> 1;
        }

        /// <summary>
        /// Only the position is shifted, by the wall's desktop-relative X and Y: a region at (10,
        /// 20) on a wall at (100, 0) becomes (110, 20) with the same size.
        /// </summary>
        public Rectangle AdjustWallToDesktopCoordinates(Rectangle regionPosition)
        {
            var wallBounds = this.wallTopologyService.WallTopology.DesktopRelativeBounds;
            return new Rectangle(regionPosition.X + wallBounds.X, regionPosition.Y + wallBounds.Y, regionPosition.Width, regionPosition.Height);
        }

        private Rectangle CenterDropPosition(Rectangle position, bool clipToClientZeroBasedOrigin)
        {
            var newPosition = new Rectangle
            {
                X = position.X,
                Y = position.Y,
                Width = position.Width,
                Height = position.Height,
            };

            // Subtracting half the size makes the drop point the centre, using integer division:
            // width 101 at X 300 gives X 250.
            newPosition.X -= position.Width / 2;

            // The only caller passes true, so a centred rectangle that would start left of or
            // above the client origin is pinned to 0 and keeps its size.
            if (clipToClientZeroBasedOrigin && newPosition.X < 0)
            {
                newPosition.X = 0;
            }

            newPosition.Y -= position.Height / 2;

            if (clipToClientZeroBasedOrigin && newPosition.Y < 0)
            {
                newPosition.Y = 0;
            }

            return newPosition;
        }

        private Rectangle ClipToWallBounds(Rectangle clientPosition)
        {
            var wallBounds = this.wallTopologyService.WallTopology.DesktopRelativeBounds;

            var adjustedPosition = new Rectangle
            {
                X = clientPosition.X,
                Y = clientPosition.Y,
                Width = clientPosition.Width,
                Height = clientPosition.Height
            };

            // Only the wall's Width and Height are compared, so the input is treated as relative
            // to the wall origin: on a 1920-wide wall, X 1800 with width 300 is pulled back to X
            // 1620.
            if (adjustedPosition.X + adjustedPosition.Width > wallBounds.Width)
            {
                adjustedPosition.X = wallBounds.Width - adjustedPosition.Width;
            }

            if (adjustedPosition.Y + adjustedPosition.Height > wallBounds.Height)
            {
                adjustedPosition.Y = wallBounds.Height - adjustedPosition.Height;
            }

            // A negative X, whether it came in that way or came from the shift above because the
            // rectangle is wider than the wall, pins X to 0 and sets Width to the full wall width:
            // width 2500 becomes X -580, then X 0 with width 1920.
            if (adjustedPosition.X < 0)
            {
                adjustedPosition.X = 0;
                adjustedPosition.Width = wallBounds.Width;
            }

            if (adjustedPosition.Y < 0)
            {
                adjustedPosition.Y = 0;
                adjustedPosition.Height = wallBounds.Height;
            }

            return adjustedPosition;
        }
    }
}
