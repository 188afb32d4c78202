/*
 * Declares a tree node with notifying state: read-only child nodes, a parent, expanded, selected
 * and checked flags, and methods to add a child or clear the children.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Client.WallController.Sources.Tags.Interfaces
{
    public interface ITreeNode : INotifyPropertyChanged
    {
        ReadOnlyObservableCollection<ITreeNode> ChildNodes { get; }
        string NodeName { get; }
        bool IsExpanded { get; set; }
        bool IsSelected { get; set; }
        bool IsChecked { get; set; }
        ITreeNode ParentNode { get; }

        /// <summary>
        /// Takes the concrete TreeNode type rather than ITreeNode.
        /// </summary>
        void AddChildNode(TreeNode childNode);
        void ClearChildNodes();
    }
}
