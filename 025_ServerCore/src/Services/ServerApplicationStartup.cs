/*
 * Builds and configures the Castle Windsor container, then drives server startup through it.
 * Initialise must run before StartApplicationWithCommandArguments, because the start method and
 * both registration methods use the container it stores. Startup runs in this order: set the
 * configuration root, parse the command line, load branding, configure logging with the wall id,
 * and initialise the language. MEF then discovers provider and NativeAPI registrations among the
 * DLLs in the base directory, and each adds components to the kernel. After the conditional
 * security registrations, the CefSharp resolver is hooked and the server bootstrapper runs.
 * ExitApplication hands shutdown to that bootstrapper.
 */
using Castle.MicroKernel.Resolvers.SpecializedResolvers;
using Castle.MicroKernel.Releasers;
using Castle.Windsor;
using Castle.Facilities.TypedFactory;
using Core.Language;
using Core.Utility.Interfaces;
using Core.Utility.Models;
using NativeAPIs.SolletroDesktopEasy;
using Diagnostics.Logging;
using Diagnostics.Logging.Enums;
using Diagnostics.Logging.Services;
using NativeAPIs.DesktopCaptureEasy;
using NativeAPIs.Shared;
using SecurityInfrastructure;
using Server.Core.Interface.Services;
using Server.Provider.BrowserControl;
using Server.Provider.SQX.Audio;
using Server.Provider.Utility;
using Server.Service.WallController;
using Server.Service.WallController.WebSocketInterface;
using Server.Service.WebSocketServer;
using System;
using Castle.MicroKernel.Registration;
using System.IO;
using System.Threading.Tasks;
using Server.WebAPI;
using Server.WebAPI.Interface;
using Server.WebAPI.InternalInterface;
using Shared.Branding.Infrastructure;
using Shared.Licensing;
using Shared.Native;
using Shared.Sources;
using Shared.Templates;
using System.Windows;
using Server.Data;
using Server.Domain;
using Server.ServiceReference;

namespace Server.Core.Services
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.Linq;
    using System.Reflection;
    using global::Core.Utility;
    using global::Core.Utility.Services;

    /// <summary>
    /// This class does the recursive discovery of Providers and NativeAPIs
    /// with this executing assembly as input.
    /// </summary>
    public class ServerApplicationStartup
    {
        #region [Fields]

        /// <summary>
        /// Created with the instance rather than resolved from the container, so the start method
        /// can set its root directory and configuration file before anything is resolved.
        /// </summary>
        private readonly ICustomConfigurationHelper customConfigurationHelper = new CustomConfigurationHelper();

        #endregion

        #region [Instance Variables]

        /// <summary>
        /// Assigned only at the last step of startup; it stays null if startup returned or threw
        /// earlier.
        /// </summary>
        private IServerBootstrapper serverBootstrapper;
        /// <summary>
        /// Assigned by Initialise and read by the start method and both registration methods.
        /// </summary>
        private IWindsorContainer container;

        #endregion

        #region [Properties]

        /// <summary>
        /// Filled by MEF ComposeParts in RegisterProviders from the executing assembly plus
        /// Server.Provider.*.dll files in the base directory.
        /// </summary>
        [ImportMany]
        public IEnumerable<IProviderRegistration> Modules { get; set; }

        /// <summary>
        /// Filled by ComposeParts in RegisterNativeAPIs from the executing assembly plus
        /// NativeAPIs.*.dll files; each entry receives the Windsor kernel to add its own
        /// registrations.
        /// </summary>
        [ImportMany]
        public IEnumerable<INativeAPIRegistration> NativeAPIs { get; set; }

        #endregion
        
        #region [Public Methods]

        /// <summary>
        /// Creates a new container, adds the typed factory facility and array resolver, and limits
        /// injection to constructors. It then runs the installers in the listed order and returns
        /// the container.
        /// </summary>
        public IWindsorContainer Initialise()
        {
            try
            {
                // Each call replaces any container built by an earlier call.
                this.container = new WindsorContainer();

                // Add the TypedFactoryFacility to the container. This allows us to use the Factory Interface pattern to
                // dynamically construct objects
                this.container.AddFacility<TypedFactoryFacility>();

                // Arrays and collections of services store all registered implementations (Array Resolver)
                this.container.Kernel.Resolver.AddSubResolver(new ArrayResolver(this.container.Kernel, true));

                // remove the PropertiesDependenciesModelInspector as we'll use the constructor approach.
                var inspector = container.Kernel.ComponentModelBuilder.Contributors.OfType<Castle.MicroKernel.ModelBuilder.Inspectors.PropertiesDependenciesModelInspector>().Single();
                // With no tracking, the container keeps no references to the transient components
                // it resolves, so they can be collected without an explicit Release.
                container.Kernel.ReleasePolicy = new NoTrackingReleasePolicy();

                // Without this contributor, settable public properties are no longer treated as
                // optional dependencies, so components get their dependencies only through
                // constructors.
                this.container.Kernel.ComponentModelBuilder.RemoveContributor(inspector);

                this.container.Install();

                // These installers need to be installed in a specific order
                this.container.Install(
                    new CoreUtilityWindsorInstaller(),
                    new SharedNativeWindsorInstaller(),
                    new SecurityInfraWindsorInstaller(),
                    new SharedBrandingWindsorInstaller(),
                    new ServerCoreWindsorInstaller(),
                    new DiagnosticsLogWindsorInstaller(),
                    new CoreLanguageWindsorInstaller(),
                    new SharedLicensingWindsorInstaller(),
                    new BrowserControlWindsorInstaller(),
                    new ServerWebAPIWindsorInstaller(),
                    new ServerWebAPIInterfaceWindsorInstaller(),
                    new ServerWebAPIIntInterfaceWindsorInstaller(),
                    new SolletroDesktopWindsorInstaller(),
                    new ServerProviderUtilityWindsorInstaller(),
                    new ServerWallControllerWindsorInstaller(),
                    new ServerWallControllerWebSocketWindsorInstaller(),
                    new ServerDataWindsorInstaller(),
                    new ServerServiceRefWindsorInstaller(),
                    new SharedSourcesWindsorInstaller(),
                    new SharedTemplatesWindsorInstaller(),
                    new ServerDomainWindsorInstaller(),
                    new ServerWebSocketServerWindsorInstaller(),
                    new DesktopCaptureWindsorInstaller(),
                    new AudioWindsorInstaller());
            }
            catch (Exception)
            {
                throw;
            }

            return this.container;
        }

        // ReSharper disable once UnusedMember.Global
        public async Task StartApplicationWithCommandArguments(string[] e)
        {
            // Uses the process's current working directory, which need not be the executable's
            // base directory that the registration methods scan.
            this.customConfigurationHelper.SetRootDirectory(Directory.GetCurrentDirectory());
            this.customConfigurationHelper.SetConfigurationFile(this.customConfigurationHelper.GetConfigurationFile());

            // Capture command line arguments into Logging Runtime
            if (!NativeDiagnostics.ProcessCommandLineArguments(e))
            {
                // Failed to parse command line, so abort immediately
                Application.Current.Shutdown();
                // Returning here skips the rest of startup, so serverBootstrapper stays null and
                // ExitApplication does nothing.
                return;
            }

            // Attempt to set up Logging with the correct parameters.
            try
            {
                // Load all branding properties.
                // We need to initialise branding strings here to set up the Logging file suffix to the correct value
                // before we start up Logging
                var brandingBootstrapper = this.container.Resolve<IBrandingBootstrapper>();
                // Must run before logging is configured, because the application tag read next
                // comes from the branding's OEM strings.
                brandingBootstrapper.Initialise(false);
                var applicationTag = brandingBootstrapper.OEMStrings["OEM_APPLICATION_TAG"];

                // Setup the Logging services
                var loggingListenerService = this.container.Resolve<ILoggingConfigurationService>();
                // The wall id and application tag together set how this WallServer's logging is
                // configured.
                var wallId = GetWallId(e);
                loggingListenerService.ConfigureLogging(LoggedApplication.WallServer, applicationTag, wallId);

                // The stored application language setting is read as a string and handed to the
                // language initializer.
                var languageResourceLoader = this.container.Resolve<IUserSettings>();
                var homeScreenLanguage = languageResourceLoader.Get<string>(UserSettingKeys.ApplicationLanguage);
                var homeScreenLanguageInitializer = this.container.Resolve<ILanguageInitializer>();
                homeScreenLanguageInitializer.Initialise(homeScreenLanguage);

                // We can now register all the providers
                this.RegisterProviders();

                // Runs after RegisterProviders, so both sets of registrations are in the kernel
                // before the security registrations and the bootstrapper resolution below.
                this.RegisterNativeAPIs();

                // Perform all services reliant on providers only being registered
                var conditionalSecurityRegistrationService = this.container.Resolve<IConditionalSecurityRegistrationService>();
                // A false result requests application shutdown and stops startup before the
                // bootstrapper is resolved.
                if (!conditionalSecurityRegistrationService.PerformConditionalSecurityRegistrations())
                {
                    Application.Current.Shutdown();
                    return;
                }
            }
            catch (Exception)
            {
                throw;
            }
            
            // Attached only once registration and the security checks have passed; each call to
            // this method adds another subscription.
            AppDomain.CurrentDomain.AssemblyResolve += CefSharpResolver;
            
            try
            {
                // Resolved last so that every component registered above is available when its
                // dependencies are built.
                this.serverBootstrapper = this.container.Resolve<IServerBootstrapper>();

                // The returned task completes only when GoAsync does.
                await this.serverBootstrapper.GoAsync(e);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Takes the first argument starting with "-id=" in any letter case, lowercases it and
        /// removes the prefix. For example, {"-x", "-ID=North"} gives "north", and no match gives
        /// "Unknown". Because ToLower runs before Replace, a mixed-case prefix is still stripped
        /// and the id is always lowercase.
        /// </summary>
        private static string GetWallId(string[] args)
        {
            var wallId = args.FirstOrDefault(a => a.StartsWith("-id=", StringComparison.InvariantCultureIgnoreCase));

            if (wallId == null)
            {
                return "Unknown";
            }

            return wallId.ToLower().Replace("-id=", string.Empty);
        }


        #endregion

        #region [Internal Methods]

        /// <summary>
        /// Builds a MEF catalog from this assembly and the matching DLLs and composes this object
        /// to fill Modules. It then calls Initialize on each provider with the Windsor kernel,
        /// logging its assembly name first.
        /// </summary>
        private void RegisterProviders()
        {
            var path = AppDomain.CurrentDomain.BaseDirectory;
            var catalog = new DirectoryCatalog(path, "Server.Provider.*.dll");
            var executingAssembly = new AssemblyCatalog(this.GetType().Assembly);
            var container = new CompositionContainer(new AggregateCatalog(executingAssembly, catalog));

            // ComposeParts sets the ImportMany properties on this instance from the aggregate
            // catalog.
            container.ComposeParts(this);

            // Initialize the providers.
            foreach (var provider in this.Modules)
            {
                NativeDiagnostics.Log($"Initialising provider: {provider.GetType().Assembly.GetName()}");
                // An exception from any provider stops the loop and propagates out of the start
                // method.
                provider.Initialize(this.container.Kernel);
            }

            NativeDiagnostics.Log("Provider initialisation complete");
        }

        /// <summary>
        /// Follows the same steps as RegisterProviders with the NativeAPIs.*.dll pattern; the local
        /// container here is the MEF container, while this.container still refers to Windsor.
        /// </summary>
        private void RegisterNativeAPIs()
        {
            var path = AppDomain.CurrentDomain.BaseDirectory;
            var catalog = new DirectoryCatalog(path, "NativeAPIs.*.dll");
            var executingAssembly = new AssemblyCatalog(this.GetType().Assembly);
            var container = new CompositionContainer(new AggregateCatalog(executingAssembly, catalog));
            container.ComposeParts(this);

            // Initialize the NativeAPIs.
            foreach (var nativeAPI in this.NativeAPIs)
            {
                NativeDiagnostics.Log($"Initialising NativeAPI: {nativeAPI.GetType().Assembly.GetName()}");
                // Each NativeAPI registers into the same kernel the providers used.
                nativeAPI.Initialize(this.container.Kernel);
            }

            NativeDiagnostics.Log("NativeAPI initialisation complete");
        }

        // ReSharper disable once UnusedMember.Global
        public void ExitApplication(ExitEventArgs e)
        {
            // The null-conditional call makes exit a no-op when startup never reached bootstrapper
            // resolution.
            this.serverBootstrapper?.PerformShutdown();
        }

        // We need to resolve the CefSharp references at runtime, this resolver loads them from
        //   the architecture specific folder (x64 or x86) below the application base
        internal static Assembly CefSharpResolver(object sender, ResolveEventArgs args)
        {
            // Only requests whose assembly name begins with CefSharp are handled; null for
            // anything else lets normal resolution failure proceed.
            if (args.Name.StartsWith("CefSharp"))
            {
                // Keeps the simple name before the first comma, so "CefSharp.Core, Version=...,
                // Culture=neutral" becomes "CefSharp.Core.dll".
                var assemblyName = args.Name.Split(new[] { ',' }, 2)[0] + ".dll";
                // For a 64-bit process this gives ApplicationBase\x64\CefSharp.Core.dll, and x86
                // otherwise.
                var archSpecificPath = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, Environment.Is64BitProcess ? "x64" : "x86", assemblyName);

                if (!File.Exists(archSpecificPath))
                {
                    // A missing file returns null, so the load fails as it would without this
                    // handler.
                    return null;
                }

                // LoadFile loads from this exact path rather than through the normal probing
                // rules.
                return Assembly.LoadFile(archSpecificPath);
            }

            return null;
        }

        #endregion
    }
}
