/*
 * Registers this assembly's components with Castle Windsor. IProviderHwndControlFactory is
 * registered as a typed factory, then the base installer performs its registration with
 * sub-namespaces included and the listed pairs as transients.
 */
using System.Collections.Generic;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Core.Utility;
using Server.Provider.Utility.Factories;
using Server.Provider.Utility.GlobalRepository;
using Server.Provider.Utility.Helpers;
using Server.Provider.Utility.Services;

namespace Server.Provider.Utility;

public class ServerProviderUtilityWindsorInstaller : BaseWindsorInstaller<ServerProviderUtilityWindsorInstaller>
{
    protected override void RegisterComponents(IWindsorContainer container)
    {
        // AsFactory has Windsor generate the implementation of the factory interface, so no
        // concrete factory class is needed.
        container.Register(
            Component.For<IProviderHwndControlFactory>().AsFactory()
        );

        base.RegisterComponents(container);
    }

    protected override bool IncludeSubNamespaces { get; set; } = true;

    /// <summary>
    /// Each of these four interfaces resolves to a new instance of its implementation on every
    /// request.
    /// </summary>
    protected override List<RegistrationPair> Transients { get; set; } =
        [
            new RegistrationPair(typeof(IRegistryKeyStringHandling), typeof(RegistryKeyStringHandling)),
            new RegistrationPair(typeof(IProviderConfigHelper), typeof(ProviderConfigHelper)),
            new RegistrationPair(typeof(IProviderHWndControl), typeof(ProviderHWndControl)),
            new RegistrationPair(typeof(IBorderDefaultColoursService), typeof(BorderDefaultColoursService))
        ];
}
