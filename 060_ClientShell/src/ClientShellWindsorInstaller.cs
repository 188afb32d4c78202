/*
 * Configures the shell's Castle Windsor registrations on top of BaseWindsorInstaller. The
 * overridden properties give the base class its settings and a list of service and implementation
 * pairs, the Transients list. RegisterComponents adds components registered directly on the
 * container. Those direct registrations keep Windsor's default singleton lifestyle, except the
 * connection tab view model, which is transient, so the settings, main window, splash and status
 * bar view models are each shared by every consumer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Client.Core.Interface.Factories;
using Client.Core.Interface.Services;
using Client.Core.Factories;
using Client.Core.Services;
using Client.Cropping;
using Client.Cropping.Interface;
using Client.Mvvm;
using Client.Shell.ConnectionTab.ViewModels;
using Client.Shell.ConnectionTab.Views;
using Client.Shell.Models;
using Client.Shell.RemoteConnection;
using Client.Shell.Services;
using Client.Shell.SourceProperties.ViewModels;
using Client.Shell.SourceProperties.Validation;
using Client.Shell.ViewModels;
using Client.Shell.ViewModels.RemoteConnection;
using Client.Shell.ViewModels.SourceInitialisers;
using Client.WallController.Asset;
using Client.WallController.ViewModels.Frames;
using Client.WallManagement.ViewModels;
using Shared.Licensing.Interface;
using Core.Utility;
using Core.Utility.Interfaces;
using Core.Utility.Services;
using Client.WallController.ViewModels;

namespace Client.Shell
{
    public class ClientShellWindsorInstaller :
        BaseWindsorInstaller<ClientShellWindsorInstaller>
    {
        /// <summary>
        /// The two flags below are handed to the base installer, both set to true.
        /// </summary>
        protected override bool IncludePrivate { get; set; } = true;

        protected override bool IncludeSubNamespaces { get; set; } = true;
        /// <summary>
        /// Null here means the installer supplies no exclusion predicate.
        /// </summary>
        protected override Predicate<Type> Exclusions { get; set; } = null;

        /// <summary>
        /// Each pair maps a service type to its implementation; ConnectionWindow is mapped to
        /// itself. ISourceInitialiserViewModelFactory is paired with four factories, web,
        /// application, Sqx and Vnc, each listed next to the view model interface it belongs with.
        /// Asking the container for a single factory therefore yields only one of them, and getting
        /// all four needs a collection resolve.
        /// </summary>
        protected override List<RegistrationPair> Transients { get; set; } = new List<RegistrationPair>
        {
            new RegistrationPair(typeof(ConnectionWindow), typeof(ConnectionWindow)),
            new RegistrationPair(typeof(IDiscoveryHelper), typeof(DiscoveryHelper)),
            new RegistrationPair(typeof(IModifySourceInput), typeof(ModifySourceInput)),
            new RegistrationPair(typeof(IAliasValidation), typeof(AliasValidation)),
            new RegistrationPair(typeof(IApplicationCommandLineModification), typeof(ApplicationCommandLineModification)),
            new RegistrationPair(typeof(ISourcePropertiesModificationClasses), typeof(SourcePropertiesModificationClasses)),
            new RegistrationPair(typeof(IRemoteConnectionValidation), typeof(RemoteConnectionValidation)),
            new RegistrationPair(typeof(IWallServerConnection), typeof(WallServerConnection)),
            new RegistrationPair(typeof(IPasswordRequestService), typeof(PasswordRequestService)),
            new RegistrationPair(typeof(IInputDialogFactory), typeof(InputDialogFactory)),
            new RegistrationPair(typeof(ISourceInitialiserViewModelFactory), typeof(WebSourceInitialiserViewModelFactory)),
            new RegistrationPair(typeof(IWebSourceInitialiserViewModel), typeof(WebSourceInitialiserViewModel)),
            new RegistrationPair(typeof(ISourceInitialiserViewModelFactory), typeof(ApplicationSourceInitialiserViewModelFactory)),
            new RegistrationPair(typeof(IApplicationSourceInitialiserViewModel), typeof(ApplicationSourceInitialiserViewModel)),
            new RegistrationPair(typeof(ISourceInitialiserViewModelFactory), typeof(SqxSourceInitialiserViewModelFactory)),
            new RegistrationPair(typeof(ISqxSourceInitialiserViewModel), typeof(SqxSourceInitialiserViewModel)),
            new RegistrationPair(typeof(ISourceInitialiserViewModelFactory), typeof(VncSourceInitialiserViewModelFactory)),
            new RegistrationPair(typeof(IVncSourceInitialiserViewModel), typeof(VncSourceInitialiserViewModel)),
            new RegistrationPair(typeof(ISourcesTabViewModel), typeof(SourcesTabViewModel)),
            new RegistrationPair(typeof(ISourceTreeViewModel), typeof(SourceTreeViewModel)),
            new RegistrationPair(typeof(ISourcePropertiesViewModel), typeof(SourcePropertiesViewModel)),
            new RegistrationPair(typeof(ITemplatesTabViewModel), typeof(TemplatesTabViewModel)),
            new RegistrationPair(typeof(IWallSideBarViewModel), typeof(WallSideBarViewModel)),
            new RegistrationPair(typeof(IWallStatusBarViewModel), typeof(WallStatusBarViewModel)),
            new RegistrationPair(typeof(IServerViewModel), typeof(ServerViewModel)),
            new RegistrationPair(typeof(IWallViewModel), typeof(WallViewModel)),
            new RegistrationPair(typeof(IWallRepControlSelectorViewModel), typeof(WallRepControlSelectorViewModel)),
            new RegistrationPair(typeof(IWallConnectionViewModel), typeof(WallConnectionViewModel)),
            new RegistrationPair(typeof(ITemplateEditorViewModel), typeof(TemplateEditorViewModel)),
            new RegistrationPair(typeof(ISourceTagsViewModel), typeof(SourceTagsViewModel)),
            new RegistrationPair(typeof(ISourcePropertyGroupViewModel), typeof(SourcePropertyGroupViewModel)),
            new RegistrationPair(typeof(IRemoteConnectionTabViewModel), typeof(RemoteConnectionTabViewModel)),
            new RegistrationPair(typeof(IDiscoveredServerFactory), typeof(DiscoveredServerFactory)),
            new RegistrationPair(typeof(IAssetTabViewModel), typeof(AssetTabViewModel)),
            new RegistrationPair(typeof(IAssetTreeModel), typeof(AssetTreeModel))
        };

        /// <summary>
        /// Holds the registrations that need more than a one-to-one pair, such as several services
        /// on one component or an explicit lifestyle.
        /// </summary>
        protected override void RegisterComponents(IWindsorContainer container)
        {
            // One component serves both the interface and the concrete type, so resolving either
            // returns the same singleton instance.
            container.Register(Component.For<IUserSettingsViewModel, UserSettingsViewModel>()
                .ImplementedBy<UserSettingsViewModel>());
            // IUserSettings and IUpgradableUserSettings likewise share a single UserSettings
            // instance.
            container.Register(Component.For<IUserSettings, IUpgradableUserSettings>().ImplementedBy<UserSettings>());
            container.Register(Component.For<IMainWindow>().ImplementedBy<MainWindowAlt>());
            container.Register(Component.For<SplashScreenViewModel>().ImplementedBy<SplashScreenViewModel>());
            container.Register(Component.For<StatusBarViewModel>().ImplementedBy<StatusBarViewModel>());
            // Transient, unlike the rest of this method: each resolve of either service creates a
            // new ConnectionTabViewModel.
            container.Register(Component.For<IConnectionTabViewModel, ConnectionTabViewModel>()
                .ImplementedBy<ConnectionTabViewModel>().LifestyleTransient());
            container.Register(Component.For<IHttpContextAccessorWrapper>().ImplementedBy<DummyHttpContextAccessorWrapper>());
        }
    }
}
