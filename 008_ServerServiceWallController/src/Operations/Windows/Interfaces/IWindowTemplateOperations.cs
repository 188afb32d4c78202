/*
 * Declares one asynchronous call that sets a template for a window handle using a display region.
 */
using System.Threading.Tasks;
using Server.Domain.Models.Windows;

namespace Server.Service.WallController.Operations.Windows.Interfaces
{
    public interface IWindowTemplateOperations
    {
        Task SetTemplateAsync(string windowHandle, IDisplayRegion displayRegion);
    }
}
