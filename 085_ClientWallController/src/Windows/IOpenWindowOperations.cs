/*
 * Declares async opening of a window for a list of source ids, either floating within a
 * System.Drawing Rectangle or in a named template cell.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using Client.ServiceReference;

namespace Client.WallController.Windows
{
    public interface IOpenWindowOperations
    {
        Task OpenFloatingWindowAsync(List<System.Guid> sourceIds, Rectangle windowRect, IServiceProxy service);
        Task OpenRegionWindowAsync(List<System.Guid> sourceIds, string templateCell, IServiceProxy service);
    }
}
