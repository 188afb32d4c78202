/*
 * Declares async closing of one display region, or of all windows, through a service proxy.
 */
using System.Threading.Tasks;
using Client.Domain.Models;
using Client.ServiceReference;

namespace Client.WallController.Windows
{
    public interface ICloseWindowOperations
    {
        Task CloseWindowAsync(IDisplayRegion region, IServiceProxy service);
        Task CloseAllWindowsAsync(IServiceProxy service);
    }
}
