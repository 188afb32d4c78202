using Core.Utility;
using Diagnostics.Logging;
using Server.Domain.Enums;
using Server.Domain.Models.Sources.Definitions;
using Server.ServiceReference;
using Server.ServiceReference.Exceptions;
using Shared.Sources.DataServices;
using Shared.Sources.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utility.Exceptions;

namespace Server.Core.Services
{
    internal sealed class SourceDefinitionService : ISourceDefinitionService
    {
        private readonly ISourceDataService sourceDataService;
        private readonly ISourceDefinitionRepository sourceDefinitionRepository;
        private readonly IDesktopServerClient desktopServerClient;
        private readonly ISourceReloadService sourceReloadService;
        private readonly SemaphoreSlim synchronisationSemaphore = new SemaphoreSlim(1, 1);

        private readonly List<string> addableProviderNames = new List<string>()
        {
            "WebProvider",
            "SqxProvider",
            "DpVncProvider",
            "ApplicationProvider"
        };

        public SourceDefinitionService(ISourceDataService sourceDataService, ISourceDefinitionRepository sourceDefinitionRepository, IDesktopServerClient desktopServerClient, ISourceReloadService sourceReloadService)
        {
            this.sourceDataService = sourceDataService;
            this.sourceDefinitionRepository = sourceDefinitionRepository;
            this.desktopServerClient = desktopServerClient;
            this.sourceReloadService = sourceReloadService;
        }

        public async Task AddSourceDefinitionAsync(ISourceDefinition sourceDefinition)
        {
            await synchronisationSemaphore.WaitAsync();

            try
            {
                ThrowExceptionIfSourceIsDuplicate(sourceDefinition);

                // Wall Sources are persisted to database, those that are instanced only on player are not
                if (sourceDefinition.Lifetime == SourceDefinitionLifetime.Wall)
                {
                    // Save to the database
                    await this.sourceDataService.SaveSourceDefinitionAsync(sourceDefinition);
                }

                // Add to the Repository to mirror db
                await this.sourceDefinitionRepository.AddSourceDefinitionAsync(sourceDefinition, false);

                if (sourceDefinition.MediaLocation == MediaLocation.Server)
                {
                    await this.desktopServerClient.ProcessAddedGlobalSourceDefinitionAsync(sourceDefinition.Id);
                }
            }
            finally
            {
                synchronisationSemaphore.Release();
            }
        }

        public async Task DeleteSourceDefinitionAsync(ISourceDefinition sourceDefinition)
        {
            // Delete any child sources
            var childSourceDefinitionsToDelete = this.sourceDefinitionRepository.GetChildSourcesForSourceDefinition(sourceDefinition);
            if (childSourceDefinitionsToDelete.Any())
            {
                foreach (var childSourceDefinition in childSourceDefinitionsToDelete)
                {
                    await this.DeleteSourceDefinitionAsync(childSourceDefinition);
                }
            }

            // Wall Sources are persisted to database, those that are instanced only on player are not
            if (sourceDefinition.Lifetime == SourceDefinitionLifetime.Wall)
            {
                // Delete from the database
                await this.sourceDataService.DeleteSourceDefinitionAsync(sourceDefinition);
            }

            // Remove from the Repository to mirror db
            await this.sourceDefinitionRepository.DeleteSourceDefinitionAsync(sourceDefinition, false);

            if (sourceDefinition.MediaLocation == MediaLocation.Server)
            {
                await this.desktopServerClient.ProcessDeletedGlobalSourceDefinitionAsync(sourceDefinition.SourceDefinitionId);
            }
        }

        public async Task UpdateSourceDefinitionAsync(ISourceDefinition sourceDefinition)
        {
            ISourceDefinition existingSourceDefinition = null;

            // Wall Sources are persisted to database, those that are instanced only on player are not
            if (sourceDefinition.Lifetime == SourceDefinitionLifetime.Wall)
            {
                // Save to the database
                await this.sourceDataService.SaveSourceDefinitionAsync(sourceDefinition);
            }
            else
            {
                // We're saving something that isn't wall - is it persisted already, and if so need to delete
                existingSourceDefinition = await this.sourceDataService.GetSourceDefinitionByDatabaseIdAsync(sourceDefinition.Id);
            }

            if (existingSourceDefinition?.Lifetime == SourceDefinitionLifetime.Wall && sourceDefinition.Lifetime != SourceDefinitionLifetime.Wall)
            {
                await this.sourceDataService.DeleteSourceDefinitionAsync(existingSourceDefinition);
            }

            // Update the Repository to mirror db
            await this.sourceDefinitionRepository.UpdateSourceDefinitionAsync(sourceDefinition, false);

            // Open windows of a definition whose change needs it (a new address, say) reload their sources
            await this.sourceReloadService.ReloadSourceIfRequired(sourceDefinition);

            if (sourceDefinition.MediaLocation == MediaLocation.Server)
            {
                await this.desktopServerClient.ProcessUpdatedGlobalSourceDefinitionAsync(sourceDefinition.Id, true);
            }
        }

        public async Task UpdateRgbStreamingSourceDefinitionAsync(ISourceDefinition sourceDefinition)
        {
            var existingSourceDefinition = await this.sourceDataService.GetSourceDefinitionByDatabaseIdAsync(sourceDefinition.Id);

            if (existingSourceDefinition == null || !(existingSourceDefinition is RgbSourceDefinition))
            {
                throw new System.InvalidOperationException();
            }

            // Wall Sources are persisted to database, those that are instanced only on player are not
            // Save to the database
            if (sourceDefinition.Lifetime == SourceDefinitionLifetime.Wall)
            {
                await this.sourceDataService.SaveSourceDefinitionAsync(sourceDefinition);
            }

            if (sourceDefinition.MediaLocation == MediaLocation.Server)
            {
                try
                {
                    await this.desktopServerClient.ProcessUpdatedGlobalSourceDefinitionAsync(sourceDefinition.Id, false);
                }
                catch (StreamingOperationFailedException)
                {
                    // Can't successfully update the VNC source, revert the DB for wall sources
                    if (existingSourceDefinition.Lifetime == SourceDefinitionLifetime.Wall)
                    {
                        await this.sourceDataService.SaveSourceDefinitionAsync(existingSourceDefinition);
                    }

                    throw;
                }
            }

            // Update the Repository to mirror db
            await this.sourceDefinitionRepository.UpdateSourceDefinitionAsync(sourceDefinition, false);
        }

        private void ThrowExceptionIfSourceIsDuplicate(ISourceDefinition sourceDefinition)
        {
            //Childsources can be duplicates, because it only has a warning.
            if (sourceDefinition is IChildSourceDefinition)
            {
                return;
            }

            if (this.addableProviderNames.All(x => x != sourceDefinition.ProviderName))
            {
                return;
            }
            
            var duplicate = sourceDefinitionRepository.GetDuplicateSourceDefinition(sourceDefinition);
            
            if (duplicate == null)
            {
                return;
            }

            switch (sourceDefinition.ProviderName)
            {
                case "WebProvider":
                    throw new SourceFailedToAddException("100016", duplicate.Identity);
                case "SqxProvider":
                    throw new SourceFailedToAddException("100017", duplicate.Identity);
                case "DpVncProvider":
                    throw new SourceFailedToAddException("100018", duplicate.Identity);
                case "ApplicationProvider":
                    throw new SourceFailedToAddException("100012", duplicate.Identity);
            }
        }
    }
}
