/*
 * Declares source tree filtering that produces filtered tree nodes from source definitions and
 * provider nodes. It also builds SourceTreeNodes for one provider's grouped sources under a parent
 * node.
 */
using System.Collections.Generic;
using System.Linq;
using Client.WallController.Sources.Tags.Interfaces;

namespace Client.WallController.Sources.Tags
{
    public interface IFilterByHelper
    {
        List<ITreeNode> GetFilteredTreeNodes(List<Domain.Sources.Interfaces.ISourceDefinition> sources,
            List<ITreeNode> providerNodes, bool ignoreQuant);

        List<SourceTreeNode> CreateSourceTreeNodesWithAttachedChildren(IGrouping<string, Domain.Sources.Interfaces.ISourceDefinition> providerSources, ITreeNode parentTreeNode, List<ITreeNode> originalNodes);
    }
}
