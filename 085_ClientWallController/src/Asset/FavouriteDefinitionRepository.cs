namespace Client.WallController.Asset
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Client.Domain.Asset;
    using Client.Mvvm;
    using global::Core.Utility;
    using global::Core.Utility.Extensions;

    /// <summary>
    ///     Stores the Favourite Definitions available in a Wall.
    /// </summary>
    public class FavouriteDefinitionRepository : IFavouriteDefinitionRepository
    {
        private readonly ObservableCollection<IFavouriteDefinition> favouriteDefinitions = new ObservableCollection<IFavouriteDefinition>();
        private readonly object lockObj = new object();

        /// <summary>
        ///     Initializes an instance of the <see cref="FavouriteDefinitionRepository"/> class.
        /// </summary>
        public FavouriteDefinitionRepository()
        {
            FavouriteDefinitions = new ReadOnlyObservableCollection<IFavouriteDefinition>(favouriteDefinitions);
        }

        public ReadOnlyObservableCollection<IFavouriteDefinition> FavouriteDefinitions { get; }

        /// <summary>
        ///     Gets the Favourite Definition from an id.
        /// </summary>
        /// <param name="definitionId">
        ///     The Favourite DefinitionId.
        /// </param>
        /// <returns>
        ///     The <see cref="IFavouriteDefinition"/>.
        /// </returns>
        public IFavouriteDefinition GetDefinitionById(Guid definitionId)
        {
            lock (lockObj)
            {
                return FavouriteDefinitions.FirstOrDefault(x => x.Id == definitionId);
            }
        }

        /// <summary>
        ///     Adds a favourite Definition to Existing Collection.
        /// </summary>
        /// <param name="favouriteDefinition">
        ///     The Favourite Definition.
        /// </param>
        public void Add(IFavouriteDefinition favouriteDefinition)
        {
            ValueGuard.ThrowIfNull(favouriteDefinition, nameof(favouriteDefinition));
            lock (lockObj)
            {
                favouriteDefinitions.Add(favouriteDefinition);
            }
        }

        /// <summary>
        ///     Add Favourites to collection.
        /// </summary>
        /// <param name="favouriteDefinition">
        ///     The Favourite Definitions.
        /// </param>
        public void AddRange(List<IFavouriteDefinition> favouriteDefinition)
        {
            ValueGuard.ThrowIfNull(favouriteDefinition, nameof(favouriteDefinition));
            lock (lockObj)
            {
                favouriteDefinitions.AddRange(favouriteDefinition);
            }
        }

        /// <summary>
        ///     Removes a Favourite Definition from the collection.
        /// </summary>
        /// <param name="definitionId">
        ///     The Favourite Definition Id.
        /// </param>
        public void Remove(Guid definitionId)
        {
            lock (lockObj)
            {
                var definition = GetDefinitionById(definitionId);
                if (definition == null)
                {
                    return;
                }

                favouriteDefinitions.Remove(definition);
            }
        }
    }
}
