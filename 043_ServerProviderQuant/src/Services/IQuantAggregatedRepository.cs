/*
 * Repository operations on Quant source definitions: pin, unpin, and update from a rendered window
 * using its new window id, each awaitable.
 */
using System.Threading.Tasks;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;

namespace Server.Provider.Quant.Services
{
    public interface IQuantAggregatedRepository
    {
        Task PinSourceAsync(IQuantSourceDefinition sourceDefinition);
        Task UnpinSourceAsync(IQuantSourceDefinition sourceDefinition);
        Task UpdateQuantSourceFromRenderedWindow(IQuantSourceDefinition quantSourceDefinition, string newSwIdStr);
    }
}
