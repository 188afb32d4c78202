/*
 * Keeps a list of favourite definitions, exposed read-only, that is loaded from the asset data
 * service and changed by add and delete. Each change is reported through the callback hub. A
 * static semaphore serialises a whole load, add or delete, including its notification. A separate
 * instance lock guards each touch of the collection, so GetFavouriteDefinition runs without
 * waiting on the semaphore.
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
using Server.WebAPI.InternalInterface.Services;
using Shared.Sources.Interfaces;

namespace Server.Service.WallController.Asset
{
	public class FavouriteDefinitionRepository : IFavouriteDefinitionRepository
	{
		/// <summary>
		/// Static, so the gate is shared by every instance of this repository.
		/// </summary>
		private static readonly SemaphoreSlim SynchronisationSemaphore = new SemaphoreSlim(1, 1);

		private readonly IAssetDataService assetDataService;

		private readonly ICallbackHubService callbackHubService;

		private readonly ObservableCollection<IFavouriteDefinition> favouriteDefinitions = new ObservableCollection<IFavouriteDefinition>();

		private readonly object collectionLock = new object();

		public FavouriteDefinitionRepository(IAssetDataService assetDataService, ICallbackHubService callbackHubService)
		{
			this.assetDataService = assetDataService;
			this.callbackHubService = callbackHubService;
			FavouriteDefinitions = new ReadOnlyObservableCollection<IFavouriteDefinition>(favouriteDefinitions);
		}

		public ReadOnlyObservableCollection<IFavouriteDefinition> FavouriteDefinitions { get; }

		public async Task InitialiseAsync()
		{
			await SynchronisationSemaphore.WaitAsync();

			try
			{
				var favouriteDefinitions = await assetDataService.GetAllFavouriteDefinitionsAsync();
				foreach(var favouriteDefinition in favouriteDefinitions)
				{
					// Each item takes the lock on its own, so a lookup can run between items while
					// loading.
					lock (collectionLock)
					{
						this.favouriteDefinitions.Add(favouriteDefinition);
					}
				}
			}
			finally
			{
				SynchronisationSemaphore.Release();
			}
		}

		public async Task AddFavouriteDefinitionAsync(IFavouriteDefinition favouriteDefinition)
		{
			ValueGuard.ThrowIfNull(favouriteDefinition, nameof(favouriteDefinition));

			await SynchronisationSemaphore.WaitAsync();

			try
			{
				lock (collectionLock)
				{
					favouriteDefinitions.Add(favouriteDefinition);
				}

				await callbackHubService.FavouriteDefinitionAddedAsync(favouriteDefinition);
			}
			finally
			{
				SynchronisationSemaphore.Release();
			}
		}

		public IFavouriteDefinition GetFavouriteDefinition(Guid definitionId)
		{
			IFavouriteDefinition favouriteDefinition;
			lock (collectionLock)
			{
				favouriteDefinition = FavouriteDefinitions.FirstOrDefault(x => x.DefinitionId == definitionId);
			}
			if (favouriteDefinition == null)
			{
				// An unknown id throws instead of returning null.
				throw new FavouritesException("100063");
			}
			return favouriteDefinition;
		}

		public async Task DeleteFavouriteDefinitionAsync(Guid definitionId)
		{
			await SynchronisationSemaphore.WaitAsync();

			try
			{
				// This lookup uses the collection lock, not the semaphore, so calling it here does
				// not wait on the semaphore already held. An unknown id throws
				// FavouritesException, and the finally block still releases the semaphore without
				// sending a notification.
				var favouriteDefinition = GetFavouriteDefinition(definitionId);

				lock (collectionLock)
				{
					favouriteDefinitions.Remove(favouriteDefinition);
				}

				await callbackHubService.FavouriteDefinitionRemovedAsync(definitionId);
			}
			finally
			{
				SynchronisationSemaphore.Release();
			}
		}
	}
}
