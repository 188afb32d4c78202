/*
 * Declares one synchronous resize call that takes only a display region and no size argument.
 */
using Server.Domain.Models.Windows;

namespace Server.Service.WallController.Operations.Windows.Interfaces
{
    public interface IResizeWindowOperations
    {
        void ResizeWindow(IDisplayRegion region);
    }
}
