using Core.Utility.Interfaces;
using Server.Core.Interface.Exceptions;
using Server.Domain.Enums;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Server.Provider.Quant.Models;
using Server.Service.WebSocketServer.Core;
using Shared.Sources.Interfaces;
using System;
using System.Linq;
using System.Threading.Tasks;

// ReSharper disable ForCanBeConvertedToForeach

namespace Server.Provider.Quant.Services
{
    public class QuantAggregatedRepository : IQuantAggregatedRepository
    {
        private readonly IQuantLiveSourcesRepository quantLiveSourcesRepository;
        private readonly ISourceDefinitionRepository sourceDefinitionRepository;
        private readonly ISourceDefinitionService sourceDefinitionService;
        private readonly IWallIdProvider wallIdProvider;
        private readonly System.Threading.SemaphoreSlim syncSemaphore = new System.Threading.SemaphoreSlim(1, 1);

        public QuantAggregatedRepository(
            IQuantLiveSourcesRepository quantLiveSourcesRepository,
            ISocketServerConnectionStatus socketServerConnectionStatus,
            ISourceDefinitionRepository sourceDefinitionRepository,
            ISourceDefinitionService sourceDefinitionService,
            IWallIdProvider wallIdProvider)
        {
            this.quantLiveSourcesRepository = quantLiveSourcesRepository;
            this.sourceDefinitionRepository = sourceDefinitionRepository;
            this.sourceDefinitionService = sourceDefinitionService;
            this.wallIdProvider = wallIdProvider;

            quantLiveSourcesRepository.LiveQuantSourceAdded += async (s, e) => await QuantLiveSourcesRepositoryOnLiveQuantSourceAdded(s, e);
            quantLiveSourcesRepository.LiveQuantSourceUpdated += async (s, e) => await QuantLiveSourcesRepositoryOnLiveQuantSourceUpdated(s, e);
            quantLiveSourcesRepository.LiveQuantSourceRemoved += async (s, e) => await QuantLiveSourcesRepositoryOnLiveQuantSourceRemoved(s, e);
            quantLiveSourcesRepository.QuantDesktopDisconnected += async (s, e) => await QuantLiveSourcesRepositoryOnQuantDesktopDisconnected(s, e);

            // Connection Handling
            socketServerConnectionStatus.OnLostConnection += SocketServerConnectionStatusOnOnLostConnection;
            socketServerConnectionStatus.OnConnectedAndValidated += SocketServerConnectionStatusOnOnConnectedAndValidated;
        }

        public async Task PinSourceAsync(IQuantSourceDefinition quantSourceDefinition)
        {
            if (quantSourceDefinition.Lifetime == SourceDefinitionLifetime.Temporary)
            {
                quantSourceDefinition.Lifetime = SourceDefinitionLifetime.Permanent;
                await sourceDefinitionService.UpdateSourceDefinitionAsync(quantSourceDefinition);
            }
        }

        public async Task UnpinSourceAsync(IQuantSourceDefinition quantSourceDefinition)
        {
            //Check if is a live source.
            if (quantLiveSourcesRepository.LiveQuantSourceWindows.Any(l => l.PwIdStr == quantSourceDefinition.QuantSourceWindow.PwIdStr))
            {
                quantSourceDefinition.Lifetime = SourceDefinitionLifetime.Temporary;
                await sourceDefinitionService.UpdateSourceDefinitionAsync(quantSourceDefinition);
            }
            else
            { // If not, delete definition; it was explicitly added by the user.
                await sourceDefinitionService.DeleteSourceDefinitionAsync(quantSourceDefinition);
            }
        }

        public async Task UpdateQuantSourceFromRenderedWindow(IQuantSourceDefinition quantSourceDefinition, string newSwIdStr)
        {
            try
            {
                syncSemaphore.Wait();

                var sourceWindow = quantLiveSourcesRepository.LiveQuantSourceWindows.FirstOrDefault(s => s.SwIdStr == newSwIdStr);
                if (sourceWindow == null)
                { // No source at the specified location; we are removing this source.
                    return;
                }

                quantSourceDefinition.QuantSourceWindow.Update(sourceWindow);
                await sourceDefinitionService.UpdateSourceDefinitionAsync(quantSourceDefinition);
            }
            finally
            {
                syncSemaphore.Release();
            }
        }

        private async Task QuantLiveSourcesRepositoryOnLiveQuantSourceAdded(object sender, LiveQuantSourceAddedEventArgs e)
        {
            try
            {
                syncSemaphore.Wait();

                var existingSourceDefinition = GetQuantSourceDefinitionByPwIdStr(e.QuantSourceWindow.PwIdStr);
                if (existingSourceDefinition == null)
                { // We were unable to find an exact match.
                  // See if we have any matches based on other data points - PwId may have become corrupted or
                  // this may be a secondary instance of QUANT.
                    existingSourceDefinition = sourceDefinitionRepository.SourceDefinitions.OfType<QuantSourceDefinition>().FirstOrDefault(
                        q => q.QuantSourceWindow.ScDId == e.QuantSourceWindow.ScDId
                        && q.QuantSourceWindow.FullFilePath == e.QuantSourceWindow.FullFilePath
                        && q.QuantSourceWindow.FullExePath == e.QuantSourceWindow.FullExePath);
                    if (existingSourceDefinition != null)
                    {
                        existingSourceDefinition.QuantSourceWindow.Update(e.QuantSourceWindow);
                        await sourceDefinitionService.UpdateSourceDefinitionAsync(existingSourceDefinition);
                    }
                }

                // Don't create duplicates from persistence.
                if (existingSourceDefinition != null)
                {
                    return;
                }

                var addedSourceDefinition =
                    new QuantSourceDefinition(Guid.NewGuid(), e.QuantSourceWindow.Title, wallIdProvider.WallId,
                        e.QuantSourceWindow);
                try
                {
                    await sourceDefinitionService.AddSourceDefinitionAsync(addedSourceDefinition);
                }
                catch (MissingProviderException)
                {
                    // Swallow this - persistence will be unavailable until connection is
                    // established again, so the write will fail. Also, the source
                    // collection will not be updated until a successful write occurs.
                }
            }
            finally
            {
                syncSemaphore.Release();
            }
        }

        private async Task QuantLiveSourcesRepositoryOnLiveQuantSourceUpdated(object sender, LiveQuantSourceUpdatedEventArgs e)
        {
            try
            {
                syncSemaphore.Wait();

                var sourceDefinition = GetQuantSourceDefinitionByPwIdStr(e.QuantSourceWindow.PwIdStr);
                if (sourceDefinition == null)
                { // Could not find source definition that we should already have; was deleted?
                    return;
                }

                var isChanged = e.QuantSourceWindow.Title != sourceDefinition.QuantSourceWindow.Title
                    || e.QuantSourceWindow.IconBase64 != sourceDefinition.QuantSourceWindow.IconBase64
                    || e.QuantSourceWindow.FullFilePath != sourceDefinition.QuantSourceWindow.FullFilePath
                    || e.QuantSourceWindow.PwIdStr != sourceDefinition.QuantSourceWindow.PwIdStr
                    || e.QuantSourceWindow.SwIdStr != sourceDefinition.QuantSourceWindow.SwIdStr;

                sourceDefinition.QuantSourceWindow.Update(e.QuantSourceWindow);

                if (isChanged)
                {
                    await sourceDefinitionService.UpdateSourceDefinitionAsync(sourceDefinition);

                }
            }
            finally
            {
                syncSemaphore.Release();
            }
        }

        private async Task QuantLiveSourcesRepositoryOnLiveQuantSourceRemoved(object sender, LiveQuantSourceRemovedEventArgs e)
        {
            try
            {
                syncSemaphore.Wait();

                var definition = GetQuantSourceDefinitionByPwIdStr(e.PwIdStr);
                if (definition == null)
                {
                    return;
                }

                // Temporary sources are automatically removed.

                if (definition.Lifetime == SourceDefinitionLifetime.Temporary)
                {
                    try
                    {
                        await sourceDefinitionService.DeleteSourceDefinitionAsync(definition);
                    }
                    catch (NotSupportedException)
                    {
                        // Swallow this - persistence will be unavailable until connection is
                        // established again, so the write will fail. Also, the source
                        // collection will not be updated until a successful write occurs.
                    }
                }
            }
            finally
            {
                syncSemaphore.Release();
            }
        }

        private async Task QuantLiveSourcesRepositoryOnQuantDesktopDisconnected(object sender, QuantDesktopDisconnectedEventArgs e)
        {
            var quantSourcesToRemove =
                sourceDefinitionRepository.SourceDefinitions
                .OfType<QuantSourceDefinition>()
                .Where(q => q.Lifetime != SourceDefinitionLifetime.Permanent)
                .ToList();

            foreach(var s in quantSourcesToRemove)
            {
                await sourceDefinitionService.DeleteSourceDefinitionAsync(s);
            }
        }

        private void SocketServerConnectionStatusOnOnConnectedAndValidated(object sender, EventArgs e)
        {
            /*
             * Nothing to do here - running refresh cycle will reload all of the collections
             * to reflect current data on the server and in memory.
             */
        }

        private void SocketServerConnectionStatusOnOnLostConnection(object sender, EventArgs e)
        {
            /*
             * Nothing to do here - all source definitions will still be active, and updating them will no longer work until
             * we reconnect, which is not really a problem with this provider.
             */
        }

        private IQuantSourceDefinition GetQuantSourceDefinitionByPwIdStr(string pwIdStr)
        {
            return sourceDefinitionRepository.SourceDefinitions.OfType<IQuantSourceDefinition>().FirstOrDefault(q => q.QuantSourceWindow.PwIdStr == pwIdStr);
        }
    }
}
