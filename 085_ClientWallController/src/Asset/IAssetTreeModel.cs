namespace Client.WallController.Asset
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    using Sources.Tags.Interfaces;

    /// <summary>
    /// Interface for the banner source tree model.
    /// </summary>
    public interface IAssetTreeModel
    {
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets a observable collection of the banner tree nodes.
        /// </summary>
        ObservableCollection<ITreeNode> AssetTreeNodes { get; }
        
        /// <summary>
        /// Initialise the tree controller.
        /// </summary>
        void InitialiseAsync(IWall initWall);

        /// <summary>
        /// Edit the tree view expansion state.
        /// </summary>
        /// <param name="isExpanding">A value indicating whether the tree item is being expanded.</param>
        void EditTreeViewExpandState(bool isExpanding);
    }
}
