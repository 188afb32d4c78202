using Server.Domain.Models.ColouredBorders;
using Server.Domain.Models.Windows;

namespace Server.Provider.Utility.Services;

/// <summary>
/// Service for establishing default border colours.
/// </summary>
public interface IBorderDefaultColoursService {
	void UpdateBorderModelUsingDefaultColours(IDisplayRegion region);

	IColouredBorderModel GetDefaultBorderModel(IDisplayRegion displayRegion);
}
