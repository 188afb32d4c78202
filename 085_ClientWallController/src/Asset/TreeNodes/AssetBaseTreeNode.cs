/*
 * Base tree node for asset entries. It reports that it is not a banner and that its lifetime is
 * Unknown, unless a derived node overrides either.
 */
using Client.Domain.Enums;
using Client.WallController.Sources.Tags;

namespace Client.WallController.Asset.TreeNodes
{
    public abstract class AssetBaseTreeNode : TreeNode
    {
        protected AssetBaseTreeNode( string nodeName ) : base( nodeName )
        {
        }

        public virtual bool IsBanner => false;

        public virtual SourceDefinitionLifetime Lifetime => SourceDefinitionLifetime.Unknown; // default lifetime type, only used on specified nodes
    }
}
