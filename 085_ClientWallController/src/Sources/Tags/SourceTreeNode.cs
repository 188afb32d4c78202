using Client.Domain.Sources.Interfaces;

namespace Client.WallController.Sources.Tags;

/// <summary>
/// A tree node that shows one source definition.
/// </summary>
public class SourceTreeNode : TreeNode
{
    public SourceTreeNode(ISourceDefinition sourceDefinition, bool isExpanded) : base(sourceDefinition.Name)
    {
        SourceDefinition = sourceDefinition;
        IsExpanded = isExpanded;
    }

    public ISourceDefinition SourceDefinition { get; }
}
