/*
 * Contract for attaching and detaching event handlers on a banner region.
 */
using Server.Domain.Models.Asset;

namespace Server.Service.WallController.Asset
{
	public interface IBannerRegionEventHandler
	{
		void AttachEventHandlers(IBannerRegion region);

		void RemoveEventHandlers(IBannerRegion region);
	}
}
