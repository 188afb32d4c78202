using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Castle.DynamicProxy;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.ModelBuilder.Inspectors;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.Resolvers.SpecializedResolvers;
using Castle.Windsor;
using Core.Language;
using Core.Utility;
using Core.Utility.Interfaces;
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
using DesktopServer.WebAPI.Hubs;
using DesktopServer.WebAPI.Services;
using Diagnostics.Logging;
using SecurityInfrastructure.Operations;
using Microsoft.AspNetCore.SignalR;
using NativeAPIs.RGBEasy;
using NativeAPIs.SolletroDesktopEasy;
using Shared.Branding.Infrastructure;
using Shared.Data;
using Shared.Data.Interfaces;
using Server.Core.Services;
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
    /// installer registers its WPF views, which Mono cannot load: its licensing, security server service, wall id provider and URM status query are registered as it does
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
                Component.For<ISecurityServerService>().ImplementedBy<SecurityServerService>(),
                Component.For<IWallIdProvider>().ImplementedBy<ServerIdentityService>(),
                Component.For<IUrmRegistryStatusQuery>().ImplementedBy<UrmRegistryStatus>());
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

        /// <summary>
        /// The internal callback hub's context is handed in at the Web API's start; here it is one that records the calls made on
        /// it in the list given (null: none)
        /// </summary>
        public static void RecordInternalHubCalls(List<string> calls) => RecordHubCalls<InternalCallbackHubService, InternalCallbackHub>(calls);

        /// <summary>The clients' callback hub's context, recorded as <see cref="RecordInternalHubCalls"/> records the internal hub's</summary>
        public static void RecordCallbackHubCalls(List<string> calls) => RecordHubCalls<CallbackHubService, CallbackHub>(calls);

        public T Resolve<T>() => Container.Resolve<T>();

        public void Dispose() => Container.Dispose();

        private static void RecordHubCalls<TService, THub>(List<string> calls) where THub : Hub
        {
            typeof(TService).GetMethod("SetHubContext", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { calls == null ? null : RecordingHubContext<THub>(calls) });
        }

        private static IHubContext<THub> RecordingHubContext<THub>(List<string> calls) where THub : Hub
        {
            var generator = new ProxyGenerator();
            var client = generator.CreateInterfaceProxyWithoutTarget<IClientProxy>(new Interceptor(i =>
            {
                calls.Add((string)i.Arguments[0]);
                i.ReturnValue = Task.CompletedTask;
            }));
            var clients = generator.CreateInterfaceProxyWithoutTarget<IHubClients>(new Interceptor(i =>
            {
                calls.Add(i.Method.Name);
                i.ReturnValue = client;
            }));
            return generator.CreateInterfaceProxyWithoutTarget<IHubContext<THub>>(new Interceptor(i => i.ReturnValue = clients));
        }

        private sealed class Interceptor : IInterceptor
        {
            private readonly Action<IInvocation> action;

            public Interceptor(Action<IInvocation> action) => this.action = action;

            public void Intercept(IInvocation invocation) => action(invocation);
        }
    }
}
