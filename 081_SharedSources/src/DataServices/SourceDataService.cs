using Core.Utility.Extensions;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Interfaces;
using Shared.Data.Models.Sources;
using Shared.Data.Models.Sources.Defaults;
using Shared.Sources.Translators.Sources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Utility.Interfaces;
using Raven.Client.Documents;

namespace Shared.Sources.DataServices
{
    /// <summary>
    /// Provides Create, Read, Update and Delete operations for instances of <see cref="ISourceDefinition"/>.
    /// </summary>
    public class SourceDataService : ISourceDataService
    {
        /// <summary>
        /// Instantiates an instance of <see cref="SourceDataService"/>.
        /// </summary>
        /// <param name="documentStoreHolder">
        /// <see cref="IDocumentStore"/> instance responsible for opening connections to the underlying
        /// database used to persist information
        /// </param>
        /// <param name="sourceTranslationService">
        /// Service responisble for translating database instances of <see cref="SourceBase"/> into
        /// <see cref="ISourceDefinition"/> instances used in the application
        /// </param>
        /// <param name="wallIdProvider">
        /// Used to retrieve the ID of the current wall for wall specific models
        /// </param>
        public SourceDataService(
            IDocumentStoreHolder documentStoreHolder,
            ISourceTranslationService sourceTranslationService,
            IWallIdProvider wallIdProvider)
        {
            this.documentStoreHolder = documentStoreHolder;
            this.sourceTranslationService = sourceTranslationService;
            this.wallIdProvider = wallIdProvider;
        }


        #region Interface: ISourceDataService

        /// <inheritdoc/>
        public async Task<List<ISourceDefinition>> GetAllSourceDefinitionsAsync()
        {
            List<SourceBase> sources;
            using (var session = documentStoreHolder.Store.OpenAsyncSession())
            {
                sources = await session
                    .Query<SourceBase>(collectionName: "Sources")
                    .ToListAsync()
                    .WithOperationContext();
            }
            return sourceTranslationService.TranslateSourcesToSourceDefinitions(sources);
        }

        /// <inheritdoc/>
        public async Task<List<ISourceDefinition>> GetSourceDefinitionsAsync()
        {
            var currentWallId = wallIdProvider.WallId;

            List<SourceBase> sources;
            using (var session = documentStoreHolder.Store.OpenAsyncSession())
            {
                sources = await session
                    .Query<SourceBase>(collectionName: "Sources")
                    .Where(s => s.WallId == null || s.WallId == currentWallId)
                    .ToListAsync()
                    .WithOperationContext();
            }
            return sourceTranslationService.TranslateSourcesToSourceDefinitions(sources);
        }

        /// <inheritdoc/>
        public async Task<ISourceDefinition> GetSourceDefinitionByDatabaseIdAsync(string sourceDefinitionDatabaseId)
        {
            SourceBase source;
            using (var session = documentStoreHolder.Store.OpenAsyncSession())
            {
                source = await session
                    .LoadAsync<SourceBase>(sourceDefinitionDatabaseId)
                    .WithOperationContext();
            }
            if (source == null)
            {
                return null;
            }

            return sourceTranslationService.TranslateSourceToSourceDefinition(source);
        }

        /// <inheritdoc/>
        public async Task SaveSourceDefinitionAsync(ISourceDefinition sourceDefinition)
        {
            var source = sourceTranslationService.TranslateSourceDefinitionToSourceBase(sourceDefinition);
            source.LastUpdated = DateTime.Now;

            using (var session = documentStoreHolder.Store.OpenAsyncSession())
            {
                await session.StoreAsync(source).WithOperationContext();
                await session.SaveChangesAsync().WithOperationContext();
            }

            // Update the id of the source definition if it wasnt set previously (as in the case of a new
            // source definition)
            if (string.IsNullOrEmpty(sourceDefinition.Id))
            {
                sourceDefinition.Id = source.Id;
            }
        }

        /// <inheritdoc/>
        public async Task DeleteSourceDefinitionAsync(ISourceDefinition sourceDefinition)
        {
            var source = sourceTranslationService.TranslateSourceDefinitionToSourceBase(sourceDefinition);

            using (var session = documentStoreHolder.Store.OpenAsyncSession())
            {
                session.Delete(source.Id);
                await session.SaveChangesAsync().WithOperationContext();
            }
        }
        #endregion


        #region Private Members

        private readonly ISourceTranslationService sourceTranslationService;
        private readonly IDocumentStoreHolder documentStoreHolder;
        private readonly IWallIdProvider wallIdProvider;

        #endregion
    }
}
