/*
 * Holds the four sidebar tab view models and initialises them for a wall. InitialiseAsync stores
 * the wall first, which DisplayAssetTab reads, and then initialises the tabs one after another.
 */
using System.Threading.Tasks;
using Client.WallController;
using Client.WallController.Layouts.ViewModels;

namespace Client.Shell.ViewModels
{
    public class WallSideBarViewModel : IWallSideBarViewModel
    {
        public WallSideBarViewModel(IAssetTabViewModel assetTabViewModel,
                                    ILayoutsTabViewModel layoutsTabViewModel,
                                    ISourcesTabViewModel sourcesTabViewModel,
                                    ITemplatesTabViewModel templatesTabViewModel)
        {
            AssetTabViewModel = assetTabViewModel;
            LayoutsTabViewModel = layoutsTabViewModel;
            SourcesTabViewModel = sourcesTabViewModel;
            TemplatesTabViewModel = templatesTabViewModel;
        }

        public ILayoutsTabViewModel LayoutsTabViewModel { get; }

        public ISourcesTabViewModel SourcesTabViewModel { get; }

        public IAssetTabViewModel AssetTabViewModel { get; }

        public ITemplatesTabViewModel TemplatesTabViewModel { get; }

        public IWall Wall { get; private set; }

        /// <summary>
        /// Reads the stored wall, so it can only be used after InitialiseAsync has set Wall.
        /// </summary>
        public bool DisplayAssetTab => Wall.AssetsSupported;

        public async Task InitialiseAsync(IWall wall)
        {
            // Yielding first means the method returns to the caller before any initialisation work
            // runs.
            await Task.Yield();

            Wall = wall;
            // The layouts, sources and templates tabs are awaited in that order, and the asset tab
            // is initialised synchronously last.
            await LayoutsTabViewModel.InitialiseAsync(wall);
            await SourcesTabViewModel.InitialiseAsync(wall);
            await TemplatesTabViewModel.InitialiseAsync(wall);
            AssetTabViewModel.Initialise(wall);
        }
    }
}
