using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.ModelBuilder.Inspectors;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.Resolvers.SpecializedResolvers;
using Castle.Windsor;
using Core.Language;
using Core.Utility;
using DesktopServer.Collaboration.Service;
using DesktopServer.Core;
using DesktopServer.Core.Interface.Services;
using DesktopServer.Core.Services.Interfaces;
using DesktopServer.Services;
using DesktopServer.Data;
using DesktopServer.DiagSuite;
using DesktopServer.DisplayControl;
using DesktopServer.Domain;
using DesktopServer.Security;
using DesktopServer.ServiceReference;
using DesktopServer.Sources;
using DesktopServer.WebAPI;
using Diagnostics.Logging;
using NativeAPIs.RGBEasy;
using NativeAPIs.SolletroDesktopEasy;
using Shared.Branding.Infrastructure;
using Shared.Data;
using Shared.Data.Interfaces;
using Server.Service.LegacyHaspWrapper;
using Shared.Licensing;
using Shared.Licensing.Facade;
using Shared.Native;
using Shared.Sources;
using Shared.Templates;

namespace DesktopServer.Tests
{
    /// <summary>
    /// The desktop server's container, built as its App builds it, started as far as its walls: the document store
    /// (in TestDatabases, the RavenDataDirectory of App.config), the branding and the wall configs. The program's own
    /// installer registers its WPF views, which Mono cannot load: its licensing and security server service are registered as it does
    /// </summary>
    internal sealed class DesktopServerContainer : IDisposable
    {
        private DesktopServerContainer()
        {
            Container = new WindsorContainer();
            Container.AddFacility<TypedFactoryFacility>();
            Container.Kernel.Resolver.AddSubResolver(new ArrayResolver(Container.Kernel));
            Container.Kernel.ComponentModelBuilder.RemoveContributor(Container.Kernel.ComponentModelBuilder.Contributors.OfType<PropertiesDependenciesModelInspector>().Single());
            Container.Register(Component.For<ILicensingFacade>().ImplementedBy<LegacyHaspLicensing>(),
                Component.For<ISecurityServerService>().ImplementedBy<SecurityServerService>());
            Container.Install(new CoreWindsorInstaller(), new CoreLanguageWindsorInstaller(), new CoreUtilityWindsorInstaller(),
                new DataWindsorInstaller(), new ServiceReferenceWindsorInstaller(), new DomainWindsorInstaller(), new SecurityWindsorInstaller(),
                new CollaborationWindsorInstaller(), new DisplayControlWindsorInstaller(), new DiagSuiteWindsorInstaller(), new SharedSourcesWindsorInstaller(),
                new SharedBrandingWindsorInstaller(), new SourcesWindsorInstaller(), new WebApiWindsorInstaller(), new SharedTemplatesWindsorInstaller(),
                new SharedLicensingWindsorInstaller(), new SolletroDesktopWindsorInstaller(), new SharedDataWindsorInstaller(), new DiagnosticsLogWindsorInstaller(),
                new SharedNativeWindsorInstaller(), new RgbEasyWindsorInstaller());
        }

        public WindsorContainer Container { get; }

        /// <summary>A fresh store</summary>
        public static Task<DesktopServerContainer> StartNewAsync()
        {
            var store = Path.Combine(Environment.CurrentDirectory, "TestDatabases");
            if (Directory.Exists(store))
            {
                Directory.Delete(store, true);
            }

            return StartAsync();
        }

        /// <summary>On the store as the last container left it</summary>
        public static async Task<DesktopServerContainer> StartAsync()
        {
            var server = new DesktopServerContainer();
            server.Container.Resolve<IBrandingBootstrapper>().Initialise(true);
            await server.Container.Resolve<IDocumentStoreHolder>().InitialiseAsync();
            await server.Container.Resolve<IWallConfigService>().InitialiseAsync();
            return server;
        }

        public T Resolve<T>() => Container.Resolve<T>();

        public void Dispose() => Container.Dispose();
    }
}
