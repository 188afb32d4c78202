/*
 * Starts the client. It builds a Castle Windsor container from the installers of the client's parts and of the
 * shared ones, registers the few components that no installer holds, initialises branding and the UI language from
 * user settings, gives the main window its view model, and hands the command-line arguments to the client
 * bootstrapper, which sets up logging, the theme, settings, the layout watcher, the servers and discovery, and shows
 * the main window.
 */
using System.Linq;
using System.Windows;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.ModelBuilder.Inspectors;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.Resolvers.SpecializedResolvers;
using Castle.Windsor;
using Client.Common.Commands;
using Client.Common.ValidationRules;
using Client.Common.ViewModels;
using Client.Controls;
using Client.Core;
using Client.Cropping;
using Client.Mvvm.Factories;
using Client.ServiceReference;
using Client.Shell.Startup;
using Client.Shell.ViewModels;
using Client.Themes.Helper;
using Client.Themes.ViewModels;
using Client.WallController;
using Client.WallManagement;
using Core.Language;
using Core.Utility;
using Core.Utility.Interfaces;
using Core.Utility.Models;
using Diagnostics.Logging;
using Shared.Branding.Infrastructure;
using Shared.Licensing;

namespace Client.Shell
{
    public partial class App : Application
    {
        private IWindsorContainer container;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            NativeDiagnostics.ProcessCommandLineArguments(e.Args);

            container = new WindsorContainer();
            container.AddFacility<TypedFactoryFacility>();
            container.Kernel.Resolver.AddSubResolver(new ArrayResolver(container.Kernel, true));

            // No property injection: every dependency comes through a constructor.
            PropertiesDependenciesModelInspector dependencyModel = container.Kernel.ComponentModelBuilder.Contributors.OfType<PropertiesDependenciesModelInspector>().Single();
            container.Kernel.ComponentModelBuilder.RemoveContributor(dependencyModel);

            container.Install(new ClientShellWindsorInstaller(),
                new ClientCoreWindsorInstaller(),
                new ClientCroppingWindsorInstaller(),
                new ClientWallManagementWindsorInstaller(),
                new ClientWallControllerWindsorInstaller(),
                new ClientServiceRefWindsorInstaller(),
                new ClientControlsWindsorInstaller(),
                new CoreUtilityWindsorInstaller(),
                new SharedBrandingWindsorInstaller(),
                new DiagnosticsLogWindsorInstaller(),
                new CoreLanguageWindsorInstaller(),
                new SharedLicensingWindsorInstaller());
            RegisterComponents(container);

            container.Resolve<IBrandingBootstrapper>().Initialise(false);

            string language = container.Resolve<IUserSettings>().Get<string>(UserSettingKeys.ApplicationLanguage);
            container.Resolve<ILanguageInitializer>().Initialise(language);

            IMainWindow mainWindow = container.Resolve<IMainWindow>();
            IMainWindowViewModel mainWindowViewModel = container.Resolve<IMainWindowViewModel>();
            mainWindow.DataContext = mainWindowViewModel;
            mainWindowViewModel.Initialise();

            container.Resolve<IClientBootstrapper>().Go(e.Args);
        }

        /// <summary>
        /// The components of the parts that have no installer.
        /// </summary>
        private static void RegisterComponents(IWindsorContainer container)
        {
            container.Register(Component.For<ThemeViewModel>().ImplementedBy<ThemeViewModel>(),
                Component.For<IMaterialDesignSetUpFactory>().ImplementedBy<MaterialDesignSetUpFactory>(),
                Component.For<ICommandBindingManager>().ImplementedBy<CommandBindingManager>(),
                Component.For<ICommandManager>().ImplementedBy<CommandManager>().LifestyleTransient(),
                Component.For<IUrlValidation>().ImplementedBy<UrlValidation>().LifestyleTransient(),
                Component.For<IZoomScalingControlsViewModel>().ImplementedBy<ZoomScalingControlsViewModel>().LifestyleTransient());
        }
    }
}
