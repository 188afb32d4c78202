/*
 * Declares a service with an enabled flag, synchronous initialisation and asynchronous shutdown.
 * It also resolves a string asynchronously from an OSD model and a display region.
 */
using System.Threading.Tasks;
using Server.Domain.Models.Osd;
using Server.Domain.Models.Windows;

namespace Server.Service.WallController.Operations.OSD
{
    public interface IOsdVariableUpdateService
    {
        bool IsEnabled { get; }
        void Initialise();

        Task ShutdownAsync();
        Task<string> GetUpdatedVariableStringAsync(IOsdModel osdModel, IDisplayRegion displayRegion);
    }
}
