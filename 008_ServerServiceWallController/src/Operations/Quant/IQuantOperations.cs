using System.Threading.Tasks;
using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models.Windows;

namespace Server.Service.WallController.Operations.Quant
{
    public interface IQuantOperations
    {
        Task CarouselPreloadAsync(IQuantSourceDefinition quantSourceDefinition, IDisplayRegion targetDisplayRegion);
    }
}
