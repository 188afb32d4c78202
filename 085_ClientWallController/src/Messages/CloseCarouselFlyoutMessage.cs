/*
 * Adds nothing to CloseFlyoutMessage. Its own type lets messenger subscribers such as
 * EditCarouselViewModel receive close requests meant only for the carousel flyout.
 */
namespace Client.WallController.Messages
{
    using System;

    /// <summary>
    /// The close carousel flyout message.
    /// </summary>
    public class CloseCarouselFlyoutMessage : CloseFlyoutMessage
    {
        public CloseCarouselFlyoutMessage(Guid closeThisId, Guid closeAllButId)
            : base(closeThisId, closeAllButId)
        {
        }

        public CloseCarouselFlyoutMessage(bool forceClose)
            : base(forceClose)
        {
        }
    }
}
