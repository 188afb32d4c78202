/*
 * Adds nothing to CloseFlyoutMessage. EditCarouselViewModel sends it with forceClose true and
 * DisplayWarning set when the carousel flyout opens.
 */
namespace Client.WallController.Messages
{
    using System;

    /// <summary>
    ///     The close osd flyout message.
    /// </summary>
    public class CloseOsdFlyoutMessage : CloseFlyoutMessage
    {
        #region constructors

        public CloseOsdFlyoutMessage(Guid closeThisId, Guid closeAllButId)
            : base(closeThisId, closeAllButId)
        {
        }

        public CloseOsdFlyoutMessage(bool forceClose)
            : base(forceClose)
        {
        }

        #endregion
    }
}
