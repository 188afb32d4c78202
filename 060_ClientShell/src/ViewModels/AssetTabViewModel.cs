namespace Client.Shell.ViewModels
{
    using Client.WallController;
    using Client.WallController.Asset;

    public class AssetTabViewModel : IAssetTabViewModel
    {
        private readonly IAssetTreeModel assetTreeModel;

        public AssetTabViewModel(IAssetTreeModel assetTreeModel)
        {
            this.assetTreeModel = assetTreeModel;
        }

        public void Initialise(IWall wall)
        {
            assetTreeModel.InitialiseAsync(wall);
        }
    }
}
