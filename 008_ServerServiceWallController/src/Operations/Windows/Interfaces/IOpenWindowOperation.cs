/*
 * Declares asynchronous opening of a window from a NewWindowRequest, which returns the window, and
 * a separate call that shows a given window.
 */
using System.Threading.Tasks;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Interface.Models;

namespace Server.Service.WallController.Operations.Windows.Interfaces
{
    public interface IOpenWindowOperation
    {
        Task<IDisplayWindow> OpenWindowAsync(NewWindowRequest request);

        Task ShowWindowAsync(IDisplayWindow window);
    }
}
