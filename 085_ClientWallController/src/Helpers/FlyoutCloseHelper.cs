using Client.WallController.Messages;
using System;

namespace Client.WallController.Helpers
{
    /// <summary>
    /// Check messages that are sent to close flyout are targeting the currently open flyout.
    /// </summary>
    public class FlyoutCloseHelper : IFlyoutCloseHelper
    {
        /// <summary>
        /// Determines whether provided close messages is specifically targeting the provided region id
        /// </summary>
        public bool MessageNotTargeting(CloseFlyoutMessage closeMessage, Guid displayRegionId)
        {
            return !closeMessage.ForceClose &&
                   closeMessage.CloseThisId != displayRegionId &&
                   (closeMessage.CloseAllButId == Guid.Empty || closeMessage.CloseAllButId == displayRegionId);
        }
    }
}
