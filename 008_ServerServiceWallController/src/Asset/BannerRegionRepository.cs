/*
 * Holds the current banner regions keyed by id and keeps each stored region attached to the region
 * event handler. Add, remove, lookup and resize take one instance lock. Adding a region whose id
 * is already stored first detaches the old instance. The lowest free positive command-line
 * reference id among stored regions is also handed out here.
 */
using Core.Utility;
using Core.Utility.Exceptions;
using Server.Domain.Models.Asset;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Server.Service.WallController.Asset
{
	public class BannerRegionRepository : IBannerRegionRepository
	{
		private readonly IBannerRegionEventHandler bannerRegionEventHandler;
		private readonly ConcurrentDictionary<Guid, IBannerRegion> bannerDictionary;
		private readonly object synchronisationObject = new object();

		/// <summary>
		/// Builds a new snapshot list on each read, so callers can enumerate it while regions
		/// change.
		/// </summary>
		public IReadOnlyList<IBannerRegion> BannerRegions =>
			bannerDictionary.Values.ToList().AsReadOnly();

		public BannerRegionRepository(IBannerRegionEventHandler bannerRegionEventHandler)
		{
			this.bannerRegionEventHandler = bannerRegionEventHandler;
			bannerDictionary = new ConcurrentDictionary<Guid, IBannerRegion>();
		}

		public IBannerRegion GetRegionById(Guid regionId)
		{
			lock (synchronisationObject)
			{
				if (!RegionExist(regionId))
				{
					throw new BannerNotFoundException(regionId.ToString());
				}

				return BannerRegions.FirstOrDefault(x => x.BannerRegionId.Equals(regionId));
			}
		}

		public bool RegionExist(Guid regionId)
		{
			return bannerDictionary.ContainsKey(regionId);
		}

		public void Add(IBannerRegion bannerRegion)
		{
			ValueGuard.ThrowIfNull(bannerRegion, nameof(bannerRegion));

			lock (synchronisationObject)
			{
				if (bannerDictionary.TryGetValue(bannerRegion.BannerRegionId, out var existingRegion))
				{
					// Detaching first stops the replaced instance from still sending move
					// notifications once the new one holds its id.
					bannerRegionEventHandler.RemoveEventHandlers(existingRegion);
				}

				bannerRegionEventHandler.AttachEventHandlers(bannerRegion);
				bannerDictionary.AddOrUpdate(bannerRegion.BannerRegionId, bannerRegion,
					(k, v) => bannerRegion);
			}
		}

		public void Remove(Guid regionId)
		{
			lock (synchronisationObject)
			{
				if (regionId == Guid.Empty || !bannerDictionary.ContainsKey(regionId))
				{
					return;
				}

				if (bannerDictionary.TryRemove(regionId, out var bannerRegion))
				{
					bannerRegionEventHandler.RemoveEventHandlers(bannerRegion);
				}
			}
		}

		public void MoveResizeRegion(Guid regionId, Rectangle newArea)
		{
			lock (synchronisationObject)
			{
				if (!bannerDictionary.ContainsKey(regionId))
				{
					return;
				}

				// The font check sees the new height before the area changes. The display font
				// size is adjusted only after the new area is set.
				bannerDictionary[regionId].IsFontSizeValidWithNewHeight(newArea.Height);

				bannerDictionary[regionId].BannerArea = newArea;

				bannerDictionary[regionId].AdjustDisplayFontSize();
			}
		}

		public int GenerateNextCommandLineId()
		{
			// Regions whose reference id is -1 are left out of the used set.
			var usedClIReferenceIds = BannerRegions
				.Where((region) => region.CliReferenceId != -1)
				.Select(region => region.CliReferenceId).ToList();

			return FindNextUniqueNumber(usedClIReferenceIds);
		}

		/// <summary>
		/// Returns the smallest positive number not in the list. For [3, 1] it finds 2 missing and
		/// returns 2. For [1, 2] it returns 3, and for an empty list it returns 1. Only 1 up to the
		/// count needs checking, because n values cannot cover 1 to n+1.
		/// </summary>
		private int FindNextUniqueNumber(List<int> listOfNumbers)
		{
			listOfNumbers.Sort();
			var numberToCheck = 1;
			var listLength = listOfNumbers.Count;

			while (numberToCheck <= listLength)
			{
				if (!listOfNumbers.Contains(numberToCheck))
				{
					return numberToCheck;
				}

				numberToCheck++;
			}

			return numberToCheck;
		}
	}
}
