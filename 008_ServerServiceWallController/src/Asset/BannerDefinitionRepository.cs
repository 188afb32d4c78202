/*
 * Keeps an in-memory, observable list of banner definitions. InitialiseAsync loads the list from
 * the asset data service, and add, update and delete calls change it afterwards. Each operation
 * runs under one semaphore. After the list changes, the operation sends a matching notification
 * through the callback hub. Updating an existing definition also reloads its banners before
 * clients are told. Callers see the list only through a read-only wrapper.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utility;
using Core.Utility.Exceptions;
using Server.Data.Services.Assets;
using Server.Domain.Models.Asset;
using Server.Service.WallController.Interface.Asset;
using Server.WebAPI.InternalInterface.Services;
using Shared.Sources.Interfaces;

namespace Server.Service.WallController.Asset
{
	public class BannerDefinitionRepository : IBannerDefinitionRepository
	{
		/// <summary>
		/// Static, so every instance of this repository shares one gate, and its count of one lets
		/// only one caller at a time read or change the list. It is not re-entrant, so code already
		/// holding it must not call GetBannerDefinition.
		/// </summary>
		private static readonly SemaphoreSlim SynchronisationSemaphore = new SemaphoreSlim(1, 1);

		private readonly IAssetDataService assetDataService;

		private readonly IBannerReloadService bannerReloadService;

		private readonly ICallbackHubService callbackHubService;

		private readonly ObservableCollection<IBannerDefinition> bannerDefinitions = new ObservableCollection<IBannerDefinition>();

		public BannerDefinitionRepository(IAssetDataService assetDataService, IBannerReloadService bannerReloadService, ICallbackHubService callbackHubService)
		{
			this.assetDataService = assetDataService;
			this.bannerReloadService = bannerReloadService;
			this.callbackHubService = callbackHubService;
			// The wrapper tracks the private collection, so changes made here show through
			// BannerDefinitions and raise its change events.
			BannerDefinitions = new ReadOnlyObservableCollection<IBannerDefinition>(bannerDefinitions);
		}

		public ReadOnlyObservableCollection<IBannerDefinition> BannerDefinitions { get; }

		public async Task InitialiseAsync()
		{
			await SynchronisationSemaphore.WaitAsync();

			try
			{
				var bannerDefinitions = await assetDataService.GetAllBannerDefinitionsAsync();
				foreach(var bannerDefinition in bannerDefinitions)
				{
					// Loaded entries are appended to whatever the list already holds, with no
					// check against existing ids.
					this.bannerDefinitions.Add(bannerDefinition);
				}
			}
			finally
			{
				SynchronisationSemaphore.Release();
			}
		}

		public async Task AddBannerDefinitionAsync(IBannerDefinition bannerDefinition)
		{
			ValueGuard.ThrowIfNull(bannerDefinition, nameof(bannerDefinition));

			await SynchronisationSemaphore.WaitAsync();

			try
			{
				bannerDefinitions.Add(bannerDefinition);

				await callbackHubService.BannerDefinitionAddedAsync(bannerDefinition);
			}
			finally
			{
				SynchronisationSemaphore.Release();
			}
		}

		public async Task UpdateBannerDefinitionAsync(IBannerDefinition definition)
		{
			ValueGuard.ThrowIfNull(definition, nameof(definition));

			await SynchronisationSemaphore.WaitAsync();

			try
			{
				// Matches on BannerDefinitionId. When nothing matches, the update acts as an add
				// and clients are told of an addition instead.
				var existingDefinition = bannerDefinitions.FirstOrDefault(x => x.BannerDefinitionId == definition.BannerDefinitionId);
				if (existingDefinition == null)
				{
					bannerDefinitions.Add(definition);
					await callbackHubService.BannerDefinitionAddedAsync(definition);
				}
				else
				{
					// The stored object is changed in place, so the list keeps the same instance.
					// Its banners are reloaded before clients hear of the update.
					existingDefinition.Update(definition);
					await bannerReloadService.ReloadBannersAsync(existingDefinition);
					await callbackHubService.BannerDefinitionUpdatedAsync(definition);
				}
			}
			finally
			{
				SynchronisationSemaphore.Release();
			}
		}

		public IBannerDefinition GetBannerDefinition(Guid definitionId)
		{
			IBannerDefinition bannerDefinition;
			SynchronisationSemaphore.Wait();
			try
			{
				bannerDefinition = BannerDefinitions.FirstOrDefault(x => x.BannerDefinitionId == definitionId);
			}
			finally
			{
				SynchronisationSemaphore.Release();
			}
			if (bannerDefinition == null)
			{
				// An unknown id throws instead of returning null. The semaphore has already been
				// released by this point.
				throw new BannersException("100054");
			}
			return bannerDefinition;
		}

		public async Task DeleteBannerDefinitionAsync(Guid definitionId)
		{
			await SynchronisationSemaphore.WaitAsync();

			try
			{
				var bannerDefinition = bannerDefinitions.FirstOrDefault(x => x.BannerDefinitionId == definitionId);
				// A missing id is ignored, and no removal notification is sent.
				if (bannerDefinition == null)
				{
					return;
				}

				bannerDefinitions.Remove(bannerDefinition);

				await callbackHubService.BannerDefinitionRemovedAsync(definitionId);
			}
			finally
			{
				SynchronisationSemaphore.Release();
			}
		}
	}
}
