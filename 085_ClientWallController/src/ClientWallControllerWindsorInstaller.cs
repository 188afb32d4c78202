/*
 * Wires the wall controller's view models, window operations, layout storage, source filters and
 * repositories into a Castle Windsor container. Plain service-to-implementation pairs are listed
 * in the Transients property for the base installer, while RegisterComponents adds the
 * registrations that need more than a pair: one component serving several services, Windsor's
 * default shared lifestyle, typed factories, and components bound to a wall. IWall ties the two
 * parts together, because it appears in the Transients list and is the root that the wall-bound
 * repositories are scoped to.
 */
namespace Client.WallController
{
    #region

    using System.Collections.Generic;
    using Castle.Core;
    using Castle.Facilities.TypedFactory;
    using Castle.MicroKernel.Registration;
    using Castle.Windsor;
    using Client.Core.Repositories;
    using Client.WallController.Asset;
    using Client.WallController.Asset.Flyout;
    using Client.WallController.Asset.Menu;
    using Client.WallController.Asset.StatusBar;
    using Client.WallController.Carousel;
    using Client.WallController.ColouredBorders;
    using Client.WallController.DesktopCapture;
    using Client.WallController.DesktopCapture.Interfaces;
    using Client.WallController.Factory;
    using Client.WallController.Interfaces;
    using Client.WallController.Layouts.Interfaces;
    using Client.WallController.Layouts.Repositories;
    using Client.WallController.Layouts.Services;
    using Client.WallController.Layouts.ViewModels;
    using Client.WallController.OSD;
    using Client.WallController.Sources;
    using Client.WallController.Sources.Interfaces;
    using Client.WallController.Sources.Tags;
    using Client.WallController.Sources.Tags.Interfaces;
    using Client.WallController.ValidationRules;
    using Client.WallController.Windows;
    using Client.WallController.Windows.Interfaces;
    using Client.WallController.ViewModels.Frames;
    using global::Core.Utility;
    #endregion

    /// <summary>
    /// Register Context-Bound and Transient instances and dependencies with the Castle Windsor Ioc Container.
    /// </summary>
    public class ClientWallControllerWindsorInstaller : BaseWindsorInstaller<ClientWallControllerWindsorInstaller>
    {
        /// <summary>
        /// Each pair maps a service type to the type that implements it; MultiSelectedItemsModel is
        /// registered as its own service. ISourceFilterAction appears four times with a different
        /// filter each time, so a consumer that needs every filter must resolve them as a
        /// collection rather than as a single service.
        /// </summary>
        protected override List<RegistrationPair> Transients { get; set; } = new List<RegistrationPair>
        {
            new RegistrationPair(typeof(MultiSelectedItemsModel), typeof(MultiSelectedItemsModel)),
            new RegistrationPair(typeof(ILayoutsTabViewModel), typeof(LayoutsTabViewModel)),
            new RegistrationPair(typeof(IWindowPropertiesViewModel), typeof(WindowPropertiesViewModel)),
            new RegistrationPair(typeof(IBannerPropertiesViewModel), typeof(BannerPropertiesViewModel)),
            new RegistrationPair(typeof(IAddNewSourceViewModel), typeof(AddNewSourceViewModel)),
            new RegistrationPair(typeof(IWindowPropertiesModel), typeof(WindowPropertiesModel)),
            new RegistrationPair(typeof(ISaveAssetViewModel), typeof(SaveAssetViewModel)),
            new RegistrationPair(typeof(IBannerPropertiesModel), typeof(BannerPropertiesModel)),
            new RegistrationPair(typeof(ISaveLayoutViewModel), typeof(SaveLayoutViewModel)),
            new RegistrationPair(typeof(IOsdPositionOptionViewModel), typeof(OsdPositionOptionViewModel)),
            new RegistrationPair(typeof(IOsdFontOptionViewModel), typeof(OsdFontOptionViewModel)),
            new RegistrationPair(typeof(IWindowContextMenuViewModelFactory), typeof(WindowContextMenuViewModelFactory)),
            new RegistrationPair(typeof(IClientDisplayRegionFactory), typeof(ClientDisplayRegionFactory)),
            new RegistrationPair(typeof(IWindowOperations), typeof(WindowOperations)),
            new RegistrationPair(typeof(IOpenWindowOperations), typeof(OpenWindowOperations)),
            new RegistrationPair(typeof(ICloseWindowOperations), typeof(CloseWindowOperations)),
            new RegistrationPair(typeof(IMoveWindowOperation), typeof(MoveWindowOperation)),
            new RegistrationPair(typeof(IWindowTemplateCellCheckOperation), typeof(WindowTemplateCellCheckOperation)),
            new RegistrationPair(typeof(ILocalLayoutRepository), typeof(LocalLayoutRepository)),
            new RegistrationPair(typeof(IRegionSourcesService), typeof(RegionSourcesService)),
            new RegistrationPair(typeof(ISourceDefinitionUpdateService), typeof(SourceDefinitionUpdateService)),
            new RegistrationPair(typeof(IFilterByHelper), typeof(FilterByHelper)),
            new RegistrationPair(typeof(IDesktopCaptureHandler), typeof(DesktopCaptureHandler)),
            new RegistrationPair(typeof(IFilenameValidation), typeof(FilenameValidation)),
            new RegistrationPair(typeof(ISourceFilterAction), typeof(SourcesByTypeFilter)),
            new RegistrationPair(typeof(ISourceFilterAction), typeof(SourcesByLocationFilter)),
            new RegistrationPair(typeof(ISourceFilterAction), typeof(SourcesByCommonLocationFilter)),
            new RegistrationPair(typeof(ISourceFilterAction), typeof(SourcesByLocalMediaLocationFilter)),
            //WallScope Instances
            new RegistrationPair(typeof(IWall), typeof(Wall)),
            new RegistrationPair(typeof(IWallFrameSettingsViewModel), typeof(WallFrameSettingsViewModel)),
            new RegistrationPair(typeof(IBannerContextMenuViewModel), typeof(BannerContextMenuViewModel))
        };

        protected override bool IncludeSubNamespaces { get; set; } = true;

        /// <summary>
        /// Registrations that need Windsor's fluent API go here. The other registrations use
        /// Windsor's default lifestyle rather than a transient one, which is singleton.
        /// </summary>
        protected override void RegisterComponents(IWindsorContainer container)
        {
            // One component is forwarded to three services, so resolving the reader, the writer or
            // the file location provider returns the same singleton LocalLayoutFileReaderWriter.
            // This keeps reads, writes and path lookups on one object.
            container.Register(Component
                .For<ILocalLayoutReader, ILocalLayoutWriter, ILayoutFileLocationProvider>()
                .ImplementedBy<LocalLayoutFileReaderWriter>());

            // No lifestyle call is made, so Windsor's default singleton applies. Every resolve of
            // EditCarouselViewModel, across all walls, returns the one instance.
            container.Register(Component
                .For<EditCarouselViewModel>()
                .ImplementedBy<EditCarouselViewModel>());//LifeStyle - shared

            // With the default singleton lifestyle, state held by OsdFlyoutViewModel outlives any
            // single wall and is seen by every consumer.
            container.Register(Component
                .For<OsdFlyoutViewModel>()
                .ImplementedBy<OsdFlyoutViewModel>());//LifeStyle - shared

            // EditBannerViewModel is registered the same way, as a single instance shared by all
            // consumers.
            container.Register(Component
                .For<EditBannerViewModel>()
                .ImplementedBy<EditBannerViewModel>());//LifeStyle - shared

            // ColouredBorderFlyoutViewModel also takes the default singleton lifestyle, so all
            // consumers share one instance.
            container.Register(Component
                .For<ColouredBorderFlyoutViewModel>()
                .ImplementedBy<ColouredBorderFlyoutViewModel>());//LifeStyle - shared

            // AsFactory builds IWallFactory as a proxy with no hand-written class, and each
            // factory call resolves from the container. This needs the Windsor typed-factory
            // facility to be added to the container before this registration runs.
            container.Register(
                Component.For<IWallFactory>()
                    .AsFactory());

            // This is a typed factory like IWallFactory, used to create BannerContextMenuViewModel
            // instances on demand.
            container.Register(
                Component.For<IBannerContextMenuViewModelFactory>()
                    .AsFactory());

            // LifestyleBoundTo<IWall> shares one repository within each object graph rooted at an
            // IWall. Two walls resolved separately therefore get two separate
            // SourceDefinitionRepository instances, while the components inside one wall share the
            // same one.
            container.Register(Component
                .For<ISourceDefinitionRepository>()
                .ImplementedBy<SourceDefinitionRepository>()
                .LifestyleBoundTo<IWall>());

            // The source tree is scoped per wall, so each wall builds its tree from its own bound
            // SourceDefinitionRepository.
            container.Register(Component
                .For<ISourceTreeModel>()
                .ImplementedBy<SourceTreeModel>()
                .LifestyleBoundTo<IWall>());

            // Banner definitions are kept per wall, so changes in one wall's repository do not
            // reach another wall.
            container.Register(Component
                .For<IBannerDefinitionRepository>()
                .ImplementedBy<BannerDefinitionRepository>()
                .LifestyleBoundTo<IWall>());

            // Favourites are likewise held in a per-wall instance. Resolving this outside an IWall
            // graph has no root to bind to, and Windsor refuses to resolve it.
            container.Register(Component
                .For<IFavouriteDefinitionRepository>()
                .ImplementedBy<FavouriteDefinitionRepository>()
                .LifestyleBoundTo<IWall>());

            // BannerRepository is also wall-bound, so it shares a lifetime with the wall's
            // BannerDefinitionRepository.
            container.Register(Component
                .For<IBannerRepository>()
                .ImplementedBy<BannerRepository>()
                .LifestyleBoundTo<IWall>());
        }
    }
}
