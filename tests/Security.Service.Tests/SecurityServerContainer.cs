using System.DirectoryServices.AccountManagement;
using System.Linq;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.ModelBuilder.Inspectors;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.Resolvers.SpecializedResolvers;
using Castle.Windsor;
using Core.Language;
using Core.Utility;
using Core.Utility.Interfaces;
using Core.Utility.Services;
using Core.Utility.Settings;
using Diagnostics.Logging;
using FluentNHibernate.Cfg.Db;
using Security.Data;
using Server.DBConnector;
using Server.Service.LegacyHaspWrapper;
using SecurityInfrastructure;
using Shared.Branding.Infrastructure;
using Shared.Licensing;
using Shared.Licensing.Facade;

namespace Security.Service.Tests
{
    /// <summary>
    /// The security server's container as its App start builds it, less the WPF window, its view model and resources.
    /// </summary>
    internal static class SecurityServerContainer
    {
        public static IWindsorContainer Build()
        {
            var container = new WindsorContainer();
            container.AddFacility<TypedFactoryFacility>();
            container.Kernel.Resolver.AddSubResolver(new ArrayResolver(container.Kernel, true));
            container.Kernel.ComponentModelBuilder.RemoveContributor(
                container.Kernel.ComponentModelBuilder.Contributors.OfType<PropertiesDependenciesModelInspector>().Single());

            // The non-WPF registrations of the worker process's own installer.
            container.Register(Component.For<IHttpContextAccessorWrapper>().ImplementedBy<DummyHttpContextAccessorWrapper>());
            container.Register(Component.For<IUserSettings>().ImplementedBy<FakeSettings>().Named("SecurityServerFakeSettings"));
            container.Register(Component.For<ILicensingFacade>().ImplementedBy<LegacyHaspLicensing>());

            // Tests begin behind the licence check: the database is opened without the dongle's key.
            container.Register(Component.For<ISecurityDatabaseConnector>().ImplementedBy<UnkeyedSecurityDatabaseConnector>());

            // WCF hands the service its caller's Windows identity, which the directory maps to a user; both are
            // outside the tests, so the caller is the administrator below.
            container.Register(Component.For<IWindowsIdentityUserPrincipalProxy>().ImplementedBy<AdministratorCaller>());

            container.Install(new SecurityServiceWindsorInstaller(),
                              new SecurityDataWindsorInstaller(),
                              new SharedBrandingWindsorInstaller(),
                              new DiagnosticsLogWindsorInstaller(),
                              new CoreLanguageWindsorInstaller(),
                              new CoreUtilityWindsorInstaller(),
                              new SharedLicensingWindsorInstaller(),
                              new ServerDBConnectorWindsorInstaller(),
                              new SecurityInfraWindsorInstaller());

            // The branding's WPF resources are left unloaded, as the service hosts without a window do.
            container.Resolve<IBrandingBootstrapper>().Initialise(true);
            return container;
        }

        internal sealed class AdministratorCaller : IWindowsIdentityUserPrincipalProxy
        {
            public const string UserPrincipalName = "admin@example.test";

            public UserPrincipal GetCurrentUserPrincipal()
            {
                return GetUserPrincipalForUserPrincipalName(UserPrincipalName);
            }

            public UserPrincipal GetUserPrincipalForUserPrincipalName(string userPrincipalName)
            {
                return new UserPrincipal(new PrincipalContext(ContextType.Machine)) { UserPrincipalName = userPrincipalName };
            }
        }

        private sealed class UnkeyedSecurityDatabaseConnector : SecurityDatabaseConnector
        {
            public UnkeyedSecurityDatabaseConnector(System.IO.Abstractions.IFileSystem fileSystem,
                                                    Core.Infrastructure.Hashing.IHashingService hashingService,
                                                    Shared.Licensing.Interface.ILicensing dongleLicense)
                : base(fileSystem, hashingService, dongleLicense)
            {
            }

            public override void Connect(string dbFileName)
            {
                Connect(SQLiteConfiguration.Standard.UsingFile(dbFileName));
            }
        }
    }
}
