namespace Client.WallController.Asset
{
    using global::Core.Infrastructure.Internals;
    using global::Core.Utility;
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Linq;

    using Client.Domain.Asset;
    using Client.Mvvm;
    using Client.WallController.Asset.TreeNodes;
    using Client.WallController.Sources.Tags.Interfaces;

    using global::Core.Utility.Comparers;

    /// <summary>
    ///     Model used to populate an Asset Tree.
    /// </summary>
    public class AssetTreeModel : ViewModelBase, IAssetTreeModel
    {
        private readonly IWpfUiThreadService _wpfUiService;
        private IWall _wall;

        /// <summary>
        ///     Initializes a new instance of the <see cref="AssetTreeModel"/> class.
        /// </summary>
        /// <param name="wpfUiService">
        ///     The wpf Ui Service.
        /// </param>
        public AssetTreeModel(IWpfUiThreadService wpfUiService)
        {
            _wpfUiService = wpfUiService;
            AssetTreeNodes = new ObservableCollection<ITreeNode>();
        }

        public ObservableCollection<ITreeNode> AssetTreeNodes { get; }

        /// <summary>
        ///     The asynchronous initialise.
        /// </summary>
        /// <param name="initWall">
        ///     The init wall asset
        /// </param>
        public void InitialiseAsync(IWall initWall)
        {
            ValueGuard.ThrowIfNull(initWall, nameof(initWall));

            _wall = initWall;

            PopulateTreeView();

            ((INotifyCollectionChanged)_wall.BannerDefinitions).CollectionChanged += BannerCollectionChanged;
            ((INotifyCollectionChanged)_wall.FavouriteDefinitions).CollectionChanged += FavouriteCollectionChanged;
            _wall.BannerDefinitionRepository.BannerDefinitionUpdated += OnBannerDefinitionUpdated;
        }

        /// <summary>
        ///     Expand or collapses all tree view notes.
        /// </summary>
        /// <param name="isExpanding">
        ///     Whether to expand or collapse.
        /// </param>
        public void EditTreeViewExpandState(bool isExpanding)
        {
            foreach (var node in AssetTreeNodes)
            {
                node.IsExpanded = isExpanding;
            }
        }

        /// <summary>
        ///     Clears and repopulates the tree view
        /// </summary>
        private void PopulateTreeView()
        {
            AssetTreeNodes.Clear();
            AddBannerNodes();
            AddFavouriteNodes();
        }

        /// <summary>
        ///     Adds the Banner Nodes to the parent Banner tree node.
        /// </summary>
        private void AddBannerNodes()
        {
            var banners = _wall.BannerDefinitions;
            if (!banners.Any())
            {
                return;
            }

            var orderedBanners = banners.OrderBy(s => s.Name, new NaturalSort()).ToList();

            var bannerParent = new AssetTreeNode("BannerRegions", "FlagOutline");

            foreach (BannerDefinition banner in orderedBanners)
            {
                bannerParent.AddChildNode(new BannerTreeNode(banner));
            }

            AddAndSortNode(bannerParent);
        }

        /// <summary>
        ///     Adds the Favourite Nodes to the parent Favourite tree node.
        /// </summary>
        private void AddFavouriteNodes()
        {
            var favourites = _wall.FavouriteDefinitions;

            if (!favourites.Any())
            {
                return;
            }

            var orderedFavourites = favourites.OrderBy(s => s.Name, new NaturalSort()).ToList();

            var favouriteParent = new AssetTreeNode("Favourites", "Star");

            foreach (var favourite in orderedFavourites)
            {
                favouriteParent.AddChildNode(new FavouriteTreeNode(favourite));
            }

            AddAndSortNode(favouriteParent);
        }

        /// <summary>
        ///     Handles the addition or removal of a collection. Updates the banner tree.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">
        ///     The event args.
        /// </param>
        private void BannerCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Remove)
            {
                UpdateBannerList();
            }
        }

        /// <summary>
        ///     Handles the addition or removal of a collection. Updates the favourite tree.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">
        ///     The event args.
        /// </param>
        private void FavouriteCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Remove)
            {
                UpdateFavouriteList();
            }
        }

        /// <summary>
        ///     Updates Banner List when Banner Definition is updated.
        /// </summary>
        private void OnBannerDefinitionUpdated(object sender, EventArgs e)
        {
            UpdateBannerList();
        }

        /// <summary>
        ///     Updates the Banner tree view to remove/ add new files to banner tree.
        /// </summary>
        private void UpdateBannerList()
        {
            var parentNode = AssetTreeNodes.FirstOrDefault(x => x.NodeName == "BannerRegions");

            if (parentNode == null)
            {
                var bannerNode = new AssetTreeNode("BannerRegions", "FlagOutline");
                _wpfUiService.RunOnUiThread(() => AddAndSortNode(bannerNode));
                
                parentNode = bannerNode;
            }

            parentNode.IsExpanded = true;

            _wpfUiService.RunOnUiThread(() =>
            {
                parentNode.ClearChildNodes();
                var orderedBanners = _wall.BannerDefinitions.OrderBy(s => s.Name, new NaturalSort()).ToList();
                foreach (var banner in orderedBanners)
                {
                    parentNode.AddChildNode(new BannerTreeNode(banner));
                }
            });
        }

        /// <summary>
        ///     Adds the node to the Asset tree serving root node then sorts Nodes.
        /// </summary>
        /// <param name="node">
        ///     The AssetTreeNode
        /// </param>
        private void AddAndSortNode(AssetTreeNode node)
        {
            AssetTreeNodes.Add(node);

            // Sorts the tree node alphabetically.
            var sortedList = new System.Collections.Generic.List<ITreeNode>(AssetTreeNodes);
            sortedList.Sort((x, y) => string.Compare(x.NodeName, y.NodeName, StringComparison.InvariantCultureIgnoreCase));
            for (var i = 0; i < sortedList.Count; i++)
            {
                AssetTreeNodes.Move(AssetTreeNodes.IndexOf(sortedList[i]), i);
            }
        }

        /// <summary>
        ///     Updates the Favourite tree view to remove/ add new files to banner tree.
        /// </summary>
        private void UpdateFavouriteList()
        {
            var parentNode = AssetTreeNodes.FirstOrDefault(x => x.NodeName == "Favourites");

            if (parentNode == null)
            {
                var favouriteNode = new AssetTreeNode("Favourites", "Star");
                _wpfUiService.RunOnUiThread(() => AddAndSortNode(favouriteNode));

                parentNode = favouriteNode;
            }

            parentNode.IsExpanded = true;

            _wpfUiService.RunOnUiThread(() =>
            {
                parentNode.ClearChildNodes();
                var orderedFavourites = _wall.FavouriteDefinitions.OrderBy(s => s.Name, new NaturalSort()).ToList();
                foreach (var favourite in orderedFavourites)
                {
                    parentNode.AddChildNode(new FavouriteTreeNode(favourite));
                }
            });
        }
    }
}
