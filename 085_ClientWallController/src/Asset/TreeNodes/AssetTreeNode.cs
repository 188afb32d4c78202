/*
 * Tree node holding a display name and an icon name, both fixed at construction.
 */
using Client.WallController.Sources.Tags;

namespace Client.WallController.Asset.TreeNodes
{
    public class AssetTreeNode : TreeNode
    {
        public AssetTreeNode(string name, string packIcon)
        : base( name)
        {
            PackIcon = packIcon;
        }

        public string PackIcon { get; }
    }
}
