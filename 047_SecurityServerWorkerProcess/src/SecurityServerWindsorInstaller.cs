/*
 * Registers this worker process's own components with Castle Windsor: a dummy HTTP context
 * accessor, a named fake user-settings implementation, the legacy licensing wrapper behind
 * ILicensingFacade, and the main window with its view model.
 */
using System.Collections.Generic;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Core.Utility;
using Core.Utility.Interfaces;
using Core.Utility.Services;
using Core.Utility.Settings;
using Server.DBConnector;

namespace Security.Server.WorkerProcess
{
    public class SecurityServerWindsorInstaller : BaseWindsorInstaller<SecurityServerWindsorInstaller>
    {
        protected override void RegisterComponents(IWindsorContainer container)
        {
            container.Register(Component.For<IHttpContextAccessorWrapper>().ImplementedBy<DummyHttpContextAccessorWrapper>());
            // The explicit name keeps this IUserSettings component apart by name from any other
            // registration of the same service.
            container.Register(Component.For<IUserSettings>().ImplementedBy<FakeSettings>().Named("SecurityServerFakeSettings"));
            container.Register(Component.For<Shared.Licensing.Facade.ILicensingFacade>().ImplementedBy<global::Server.Service.LegacyHaspWrapper.LegacyHaspLicensing>());
        }

        /// <summary>
        /// As transients, the window and the view model are created anew on every resolve.
        /// </summary>
        protected override List<RegistrationPair> Transients { get; set; } = new List<RegistrationPair>
        {
            new RegistrationPair(typeof(IMainWindow), typeof(MainWindow)),
            new RegistrationPair(typeof(IMainWindowViewModel), typeof(MainWindowViewModel))
        };

        /// <summary>
        /// Both flags are overridden to true, and BaseWindsorInstaller decides how they are
        /// applied.
        /// </summary>
        protected override bool IncludePrivate { get; set; } = true;
        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
