/*
 * Adds nothing to CloseFlyoutMessage. EditCarouselViewModel sends it with forceClose true and
 * DisplayWarning set whenever the carousel flyout opens.
 */
namespace Client.WallController.Messages
{
    using System;

    /// <summary>
    /// Requests to close the colourd border flyout
    /// </summary>
    public class CloseColouredBorderFlyoutMessage : CloseFlyoutMessage
    {
        public CloseColouredBorderFlyoutMessage(Guid closeThisId, Guid closeAllButId)
            : base(closeThisId, closeAllButId)
        {
        }

        public CloseColouredBorderFlyoutMessage(bool forceClose)
            : base(forceClose)
        {
        }
    }
}
