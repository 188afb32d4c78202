/*
 * Contract for a store of banner regions: listing, lookup and existence checks by id, add, remove,
 * move-resize, and generating command-line ids.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Server.Domain.Models.Asset;

namespace Server.Service.WallController.Asset
{
	public interface IBannerRegionRepository
	{
		IReadOnlyList<IBannerRegion> BannerRegions { get; }

		bool RegionExist(Guid regionId);

		IBannerRegion GetRegionById(Guid regionId);

		void Add(IBannerRegion bannerRegion);

		void Remove(Guid regionId);

		void MoveResizeRegion(Guid regionId, Rectangle newArea);

		int GenerateNextCommandLineId();
	}
}
