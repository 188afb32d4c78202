namespace Client.WallController.Asset
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Domain.Asset;

    /// <summary>
    /// This repository contains all available definitions of banners and might not be in sync with running banners.
    /// </summary>
    public interface IBannerDefinitionRepository
    {
        /// <summary>
        /// Gets a readonly view of all banner definitions.
        /// </summary>
        ReadOnlyObservableCollection<IBannerDefinition> BannerDefinitions { get; }

        /// <summary>
        /// Triggered when the banner definition is updated.
        /// </summary>
        event EventHandler BannerDefinitionUpdated;

        /// <summary>
        /// Returns the banner definition for the given id.
        /// </summary>
        /// <param name="definitionId">The banner definition's id.</param>
        /// <returns>The banner definition.</returns>
        IBannerDefinition GetSourceDefinitionById(Guid definitionId);

        /// <summary>
        /// Adds the given banner definition to the repository.
        /// </summary>
        /// <param name="bannerDefinition">The banner definition to add.</param>
        void Add(IBannerDefinition bannerDefinition);

        /// <summary>
        /// Adds the given list of banner definitions to the repository.
        /// </summary>
        /// <param name="bannerDefinitions">The list of banner definitions to add.</param>
        void AddRange(List<IBannerDefinition> bannerDefinitions);

        /// <summary>
        /// Clears the current list of banner definitions,
        /// i.e when all client layouts are closed.
        /// </summary>
        void Clear();

        /// <summary>
        /// The remove.
        /// </summary>
        /// <param name="definitionId">The definition id.</param>
        void Remove(Guid definitionId);

        /// <summary>
        /// The update.
        /// </summary>
        /// <param name="bannerDefinition">The banner definition.</param>
        void Update(IBannerDefinition bannerDefinition);
    }
}
