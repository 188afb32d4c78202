using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models.Windows;
using System.Threading.Tasks;

namespace Server.Provider.Utility.Interfaces;

public interface IQuantOperationsProvider {
	/// <summary>
	/// pre-creates a carousel source so it can be quickly brought to the main output
	/// </summary>
	Task CarouselPreloadAsync (IQuantSourceDefinition quantSourceDefinition, IDisplayRegion targetDisplayRegion);
}
