/*
 * Tree node wrapping a banner definition. It takes its name from the banner, reports itself as a
 * banner and passes on the banner's lifetime.
 */
using Client.Domain.Asset;
using Client.Domain.Enums;

namespace Client.WallController.Asset.TreeNodes
{
    public class BannerTreeNode : AssetBaseTreeNode
    {
        public BannerTreeNode(IBannerDefinition banner)
        : base(banner.Name)
        {
            Banner = banner;
        }

        public IBannerDefinition Banner { get; }

        public override bool IsBanner => true;

        public override SourceDefinitionLifetime Lifetime => Banner.Lifetime;
    }
}
