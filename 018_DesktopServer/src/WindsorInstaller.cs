/*
 * Registers this project's components with Windsor. A few service-to-implementation mappings are
 * explicit, among them the legacy HASP licensing facade and the stream-server registration that
 * startup resolves. The base installer handles the remaining registrations using the settings
 * declared here.
 */
namespace DesktopServer
{
  using System;
  using System.Collections.Generic;

  using Castle.MicroKernel.Registration;

  using global::Core.Utility;
  using global::Core.Utility.Interfaces;

  using Server.Core.Services;

  using NativeAPIs.SQXEasy;

  using SecurityInfrastructure.Operations;

  using Server.Service.LegacyHaspWrapper;

  using ServerOverview.ViewModels;

  using Shared.Licensing.Facade;

  using SQXStreamServer.Services;

  public class WindsorInstaller : BaseWindsorInstaller<WindsorInstaller>
  {
    protected override void RegisterComponents(Castle.Windsor.IWindsorContainer container)
    {
      // Licensing requests made through ILicensingFacade are served by the legacy HASP wrapper.
      container.Register(Component.For<ILicensingFacade>().ImplementedBy<LegacyHaspLicensing>());

      // App startup resolves this service and calls Initialize with the kernel, so it must be
      // registered here.
      container.Register(Component.For<ISqxStreamServerRegistration>().ImplementedBy<SqxStreamServerRegistration>());

      container.Register(Component.For<IWallIdProvider>().ImplementedBy<ServerIdentityService>());
      container.Register(Component.For<IUrmRegistryStatusQuery>().ImplementedBy<UrmRegistryStatus>());
      container.Register(Component.For<ISqxCodecLimits>().ImplementedBy<SqxCodecLimits>());
    }

    protected override List<RegistrationPair> Transients { get; set; } = new List<RegistrationPair>
                                                                          {
                                                                            new RegistrationPair(typeof (IWallViewModel), typeof(WallViewModel)),
                                                                            new RegistrationPair(typeof(ServiceHostBuilder), typeof(ServiceHostBuilder)),
                                                                          };

    protected override bool IncludePrivate { get; set; } = true;
    protected override bool IncludeSubNamespaces { get; set; } = true;

    /// <summary>
    /// Types whose namespace contains DesignTime are excluded from the base installer's
    /// registrations.
    /// </summary>
    protected override Predicate<Type> Exclusions { get; set; } = (type) => type.Namespace.Contains("DesignTime");
  }
}
