/*
 * Tree node for a provider that keeps the expanded state of a node it replaces, while IsSelected
 * always reads false.
 */
using Client.WallController.Sources.Tags.Interfaces;

namespace Client.WallController.Sources.Tags;

public class ProviderTreeNode : TreeNode, IProviderTreeNode
{
    public ProviderTreeNode(string providerName, ITreeNode? existingNode) : base(providerName)
    {
        IsExpanded = existingNode?.IsExpanded ?? false;
    }

    private bool isSelected;
    public override bool IsSelected
    {
        get => false;
        set => isSelected = value;
    }
}
