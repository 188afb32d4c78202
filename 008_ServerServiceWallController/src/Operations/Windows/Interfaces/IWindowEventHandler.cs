/*
 * Declares one synchronous call that attaches event handlers to a given display window.
 */
using Server.Service.WallController.Interface.DisplayWindow;

namespace Server.Service.WallController.Operations.Windows.Interfaces
{
    public interface IWindowEventHandler
    {
        void AttachEventHandlers(IDisplayWindow displayWindow);
    }
}
