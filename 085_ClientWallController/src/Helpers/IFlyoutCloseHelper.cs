/*
 * Declares one check: whether a CloseFlyoutMessage does not target the given display region id.
 */
using System;
using Client.WallController.Messages;

namespace Client.WallController.Helpers
{
    public interface IFlyoutCloseHelper
    {
        bool MessageNotTargeting(CloseFlyoutMessage closeMessage, Guid displayRegionId);
    }
}
