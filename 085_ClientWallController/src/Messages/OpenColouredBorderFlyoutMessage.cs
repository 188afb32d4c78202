/*
 * Immutable payload giving a display region id, whether that region is a carousel, and the wall it
 * belongs to.
 */
namespace Client.WallController.Messages
{
    using System;

    public class OpenColouredBorderFlyoutMessage
    {
        public OpenColouredBorderFlyoutMessage(Guid displayRegionId, bool isCarousel, IWall wall)
        {
            this.DisplayRegionId = displayRegionId;
            this.IsCarousel = isCarousel;
            this.Wall = wall;
        }

        public Guid DisplayRegionId { get; }

        public bool IsCarousel { get; }

        public IWall Wall { get; }
    }
}
