/*
 * Extends the message processor with operations on open instances (open from a definition,
 * preload, carousel preload and clean up), so one object serves both roles.
 */
using Server.Domain.Models.Sources.Definitions;
using Server.Provider.Quant.Models;

namespace Server.Provider.Quant.Services
{
    public interface IQuantOpenSourcesRepository : IQuantOpenSourceRepositoryMessageProcessor
    {
        void CarouselPreload(IQuantSourceInstance quantSourceInstance);
        void CleanUpSource(IQuantSourceInstance quantSourceInstance);
        IQuantSourceInstance OpenSource(IQuantSourceDefinition quantSourceDefinition);
        void PreloadQuantSource(IQuantSourceInstance quantSourceInstance);
    }
}
