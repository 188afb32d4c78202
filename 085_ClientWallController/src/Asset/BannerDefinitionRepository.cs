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
    ///     Stores the Banner Definitions available in a Wall.
    /// </summary>
    public class BannerDefinitionRepository : ViewModelBase, IBannerDefinitionRepository
    {
        private readonly ObservableCollection<IBannerDefinition> bannerDefinitions = new ObservableCollection<IBannerDefinition>();
        private readonly object lockObj = new object();

        /// <summary>
        ///     Initializes an instance of the <see cref="BannerDefinitionRepository"/> class.
        /// </summary>
        public BannerDefinitionRepository()
        {
            BannerDefinitions = new ReadOnlyObservableCollection<IBannerDefinition>(bannerDefinitions);
        }

        public event EventHandler BannerDefinitionUpdated;

        public ReadOnlyObservableCollection<IBannerDefinition> BannerDefinitions { get; }

        /// <summary>
        ///     Gets the Source Definition from an id.
        /// </summary>
        /// <param name="definitionId">
        ///     The Banner Id.
        /// </param>
        /// <returns>
        ///     The <see cref="IBannerDefinition"/>.
        /// </returns>
        public IBannerDefinition GetSourceDefinitionById(Guid definitionId)
        {
            lock (lockObj)
            {
                return BannerDefinitions.FirstOrDefault(x => x.BannerId == definitionId);
            }
        }

        /// <summary>
        ///     Adds a Banner Definition to Existing Collection.
        /// </summary>
        /// <param name="bannerDefinition">
        ///     The Banner Definition.
        /// </param>
        public void Add(IBannerDefinition bannerDefinition)
        {
            ValueGuard.ThrowIfNull(bannerDefinition, nameof(bannerDefinition));
            lock (lockObj)
            {
                bannerDefinitions.Add(bannerDefinition);
            }
        }

        /// <summary>
        ///     Add Banners to collection.
        /// </summary>
        /// <param name="bannerDefinitions">
        ///     The Banner Definitions.
        /// </param>
        public void AddRange(List<IBannerDefinition> bannerDefinitions)
        {
            ValueGuard.ThrowIfNull(bannerDefinitions, nameof(bannerDefinitions));
            lock (lockObj)
            {
                this.bannerDefinitions.AddRange(bannerDefinitions);
            }
        }

        /// <summary>
        ///     Clears the collection.
        /// </summary>
        public void Clear()
        {
            lock (lockObj)
            {
                bannerDefinitions.Clear();
            }
        }

        /// <summary>
        ///     Removes a Banner Definition from the collection.
        /// </summary>
        /// <param name="definitionId">
        ///     The Banner Definition Id.
        /// </param>
        public void Remove(Guid definitionId)
        {
            lock (lockObj)
            {
                var definition = GetSourceDefinitionById(definitionId);
                if (definition == null)
                {
                    return;
                }

                bannerDefinitions.Remove(definition);
            }
        }

        /// <summary>
        ///     Updates an existing banner. If it does not exist it will add to collection.
        /// </summary>
        /// <param name="bannerDefinition">
        ///     The Banner Definition.
        /// </param>
        public void Update(IBannerDefinition bannerDefinition)
        {
            ValueGuard.ThrowIfNull(bannerDefinition, nameof(bannerDefinition));
            lock (lockObj)
            {
                var definition = bannerDefinitions.FirstOrDefault(x => x.BannerId == bannerDefinition.BannerId);
                if (definition == null)
                {
                    bannerDefinitions.Add(bannerDefinition);
                    return;
                }
                else
                {
                    definition.BannerId = bannerDefinition.BannerId;
                    definition.Name = bannerDefinition.Name;
                    definition.Lifetime = bannerDefinition.Lifetime;
                }
            }

            BannerDefinitionUpdated?.Invoke(this, EventArgs.Empty);
        }
    }
}
