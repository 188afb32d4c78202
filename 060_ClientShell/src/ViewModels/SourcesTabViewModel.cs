/*
 * Groups the sources tab's child view models and connects them to a single wall. InitialiseAsync
 * stores the wall and awaits the add-source view model's setup. It then initialises the properties
 * panel and hands that same instance, with the wall's tree model, to the source tree view model.
 * HasBasicLicense reads Wall, which only InitialiseAsync sets.
 */
using System.Threading.Tasks;
using Client.Core.Interface.Services;
using Client.ServiceReference.WebAPI.WallServer;
using Client.Shell.SourceProperties.ViewModels;
using Client.WallController;
using Client.WallController.Helpers;
using Client.WallController.Sources.Interfaces;

namespace Client.Shell.ViewModels
{
    public class SourcesTabViewModel : ISourcesTabViewModel
    {
        public SourcesTabViewModel(
            IAddNewSourceViewModel addNewSourceViewModel,
            IFlyoutCloseHelper flyoutCloseHelper,
            ILocalNotificationService localNotificationService,
            ISourcePropertiesViewModel sourcePropertiesViewModel,
            ISourceTreeViewModel sourceTreeViewModel)
        {
            SourceTreeViewModel = sourceTreeViewModel;
            SourcePropertiesViewModel = sourcePropertiesViewModel;
            AddSourceViewModel = addNewSourceViewModel;
            FlyoutCloseHelper = flyoutCloseHelper;
            LocalNotificationService = localNotificationService;
        }
        public IAddNewSourceViewModel AddSourceViewModel { get; }
        public IFlyoutCloseHelper FlyoutCloseHelper { get; }
        public ILocalNotificationService LocalNotificationService { get; }

        public ISourceTreeViewModel SourceTreeViewModel { get; }

        public ISourcePropertiesViewModel SourcePropertiesViewModel { get; }
        public IWall Wall { get; private set; }
        public bool HasBasicLicense => Wall.LicenseType == DongleType.Basic;

        /// <inheritdoc />
        public async Task InitialiseAsync(IWall wall)
        {
            Wall = wall;
            await AddSourceViewModel.InitialiseAsync(wall);
            SourcePropertiesViewModel.Initialise(wall);
            // The properties view model is initialised before the tree receives it, so a tree
            // selection can pass its source definition to a panel that already has its wall.
            SourceTreeViewModel.Initialise(wall.SourceTreeModel, SourcePropertiesViewModel, wall);
        }
    }
}
