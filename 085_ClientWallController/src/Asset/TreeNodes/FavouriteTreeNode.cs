/*
 * Tree node wrapping a favourite definition under the favourite's name. It restates the base
 * defaults, reporting that it is not a banner and that its lifetime is Unknown.
 */
using Client.Domain.Asset;
using Client.Domain.Enums;

namespace Client.WallController.Asset.TreeNodes
{
    public class FavouriteTreeNode : AssetBaseTreeNode
    {
        public FavouriteTreeNode(IFavouriteDefinition favourite)
        : base(favourite.Name)
        {
            Favourite = favourite;
        }

        public IFavouriteDefinition Favourite { get; }

        public override bool IsBanner => false;

        public override SourceDefinitionLifetime Lifetime => SourceDefinitionLifetime.Unknown;
    }
}
