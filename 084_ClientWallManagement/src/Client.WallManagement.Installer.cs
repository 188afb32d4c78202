/*
 * Registers the wall management components with a Castle Windsor container. IDesignModeWallFactory
 * is registered directly as a typed factory. The base installer then handles the rest, and the
 * Transients list and IncludeSubNamespaces are overridden here for it to use. Each Transients
 * entry pairs a service interface with the class that implements it.
 */
using System.Collections.Generic;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Client.WallManagement.Factory;
using Client.WallManagement.Models;
using Client.WallManagement.Services;
using Client.WallManagement.ViewModels;
using Client.WallManagement.ViewModels.Toolbars;
using Core.Utility;

namespace Client.WallManagement
{
    public class ClientWallManagementWindsorInstaller : BaseWindsorInstaller<ClientWallManagementWindsorInstaller>
    {
        protected override void RegisterComponents(IWindsorContainer container)
        {
            // The factory is registered here instead of in Transients because it has no
            // implementing class. AsFactory makes Windsor generate one whose methods resolve
            // components from the container.
            container.Register(
                Component.For<IDesignModeWallFactory>()
                    .AsFactory());

            // Without this call none of the base class registrations run, because this override
            // replaces the base method.
            base.RegisterComponents(container);
        }

        /// <summary>
        /// Adding a view model or service to the module means adding its interface and
        /// implementation pair here.
        /// </summary>
        protected override List<RegistrationPair> Transients { get; set; } = new List<RegistrationPair>
        {
            new RegistrationPair(typeof(IDesktopRepViewModel), typeof(DesktopRepViewModel)),
            new RegistrationPair(typeof(IInfoBarViewModel), typeof(InfoBarViewModel)),
            new RegistrationPair(typeof(IMainEditorViewModel), typeof(MainEditorViewModel)),
            new RegistrationPair(typeof(IWallSettingsViewModel), typeof(WallSettingsViewModel)),
            new RegistrationPair(typeof(IWallEditorSideToolbarViewModel), typeof(WallEditorSideToolbarViewModel)),
            new RegistrationPair(typeof(IWallViewSideToolbarViewModel), typeof(WallViewSideToolbarViewModel)),
            new RegistrationPair(typeof(IDiagnosticSuiteViewModel), typeof(DiagnosticSuiteViewModel)),
            new RegistrationPair(typeof(IWallEditorTopToolbarViewModel), typeof(WallEditorTopToolbarViewModel)),
            new RegistrationPair(typeof(IWallViewTopToolbarViewModel), typeof(WallViewTopToolbarViewModel)),
            new RegistrationPair(typeof(IWallInformationCardViewModel), typeof(WallInformationCardViewModel)),
            new RegistrationPair(typeof(IScreenControlViewModel), typeof(ScreenControlViewModel)),
            new RegistrationPair(typeof(IWallsListViewModel), typeof(WallsListViewModel)),
            new RegistrationPair(typeof(IWallResourcesService), typeof(WallResourcesService)),
            new RegistrationPair(typeof(IServerDetailsViewModel), typeof(ServerDetailsViewModel)),
            new RegistrationPair(typeof(IEditorContext), typeof(EditorContext)),
            new RegistrationPair(typeof(IDesignModeWall), typeof(DesignModeWall)),
            new RegistrationPair(typeof(ISnapsOverlaysManager), typeof(SnapsOverlaysManager)),
            new RegistrationPair(typeof(IDiagnosticSuiteService), typeof(DiagnosticSuiteService))
        };

        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
