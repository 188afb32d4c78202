/*
 * Declares asynchronous window creation for a display region, which returns the new window, and
 * asynchronous removal of a window whose source is in error.
 */
using System.Threading.Tasks;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Interface.DisplayWindow;

namespace Server.Service.WallController.Operations.Windows.Interfaces
{
    public interface ICreateWindowOperation
    {
        Task<IDisplayWindow> CreateWindowAsync(IDisplayRegion region, string areaName = "");

        Task RemoveWindowForErrorSourceAsync(IDisplayWindow window);
    }
}
