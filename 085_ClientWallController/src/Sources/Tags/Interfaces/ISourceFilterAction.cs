/*
 * Declares one source filter: its name, whether it is the default, and how it filters tree nodes.
 */
using System.Collections.Generic;
using Client.Domain.Sources.Interfaces;

namespace Client.WallController.Sources.Tags.Interfaces
{
    public interface ISourceFilterAction
    {
        bool IsDefault { get; }
        string FilterName { get; }
        List<ITreeNode> GetFilteredTreeNodes(List<ISourceDefinition> sources, List<ITreeNode> providerNodes);
    }
}
