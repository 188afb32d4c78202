/*
 * Immutable payload giving a display region id, a carousel flag and a wall, all fixed when the
 * message is built.
 */
namespace Client.WallController.Messages
{
    using System;

    public class OpenOsdFlyoutMessage
    {
        public OpenOsdFlyoutMessage(Guid displayRegionId, bool isCarousel, IWall wall)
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
