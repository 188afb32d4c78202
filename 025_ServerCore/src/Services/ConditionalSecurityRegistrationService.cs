/*
 * Registers the authorisation components that match the licence's URM setting at runtime rather
 * than in an installer. PerformConditionalSecurityRegistrations asks the security status service
 * once. It then adds to the kernel either five URM authorisers plus an authorisation response
 * cache, or a single no-security authoriser. It returns false only when the status check throws a
 * LicensingException, after showing that message, and it must run before anything resolves
 * IAuthoriser.
 */
using Castle.Core;
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Core.Utility.Interfaces;
using Diagnostics.Logging;
using Server.Service.WallController.Authorisation;
using Server.Service.WallController.Authorisation.Authorisers.Layouts;
using Server.Service.WallController.Authorisation.Authorisers.NoSecurity;
using Server.Service.WallController.Authorisation.Authorisers.Providers;
using Server.Service.WallController.Authorisation.Authorisers.Sources;
using Server.Service.WallController.Authorisation.Authorisers.Templates;
using Server.Service.WallController.Authorisation.Authorisers.Utility;
using Server.Service.WallController.Authorisation.Authorisers.Walls;
using Shared.Licensing.Interface;
using Shared.Licensing.Interface.Services;

namespace Server.Core.Services
{
    internal class ConditionalSecurityRegistrationService : IConditionalSecurityRegistrationService
    {
        private readonly IMessageBoxWrapper messageBoxWrapper;
        private readonly ISecurityStatusService securityStatusService;
        private readonly IKernel container;
        private bool isUrmEnabled;

        public ConditionalSecurityRegistrationService(IMessageBoxWrapper messageBoxWrapper, ISecurityStatusService securityStatusService, IKernel container)
        {
            this.messageBoxWrapper = messageBoxWrapper;
            this.securityStatusService = securityStatusService;
            this.container = container;
        }

        public bool PerformConditionalSecurityRegistrations()
        {
            try
            {
                // Only LicensingException is turned into a false result; any other exception from
                // the status check reaches the caller unhandled.
                isUrmEnabled = securityStatusService.IsUrmEnabled();
            }
            catch (LicensingException licensingException)
            {
                messageBoxWrapper.Show(licensingException.Message, "Server Startup Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return false;
            }

            if (isUrmEnabled)
            {
                NativeDiagnostics.Log("Security ENABLED, performing registration of URM components");

                // When a single IAuthoriser is resolved, Windsor hands back the first one
                // registered, LayoutAuthoriser; ResolveAll returns all five, each a new transient
                // instance.
                container.Register(Component.For<IAuthoriser>().ImplementedBy<LayoutAuthoriser>().LifestyleTransient());
                container.Register(Component.For<IAuthoriser>().ImplementedBy<SourceAuthoriser>().LifestyleTransient());
                container.Register(Component.For<IAuthoriser>().ImplementedBy<ProviderAuthoriser>().LifestyleTransient());
                container.Register(Component.For<IAuthoriser>().ImplementedBy<WallAuthoriser>().LifestyleTransient());
                container.Register(Component.For<IAuthoriser>().ImplementedBy<TemplateAuthoriser>().LifestyleTransient());
                // No lifestyle is given, so the cache is a Windsor singleton.
                container.Register(Component.For<IAuthorisationResponseCache>().ImplementedBy<AuthorisationResponseCache>());
            }
            else
            {
                NativeDiagnostics.Log("Security DISABLED, performing registration of non-URM components");

                // No response cache is registered in this branch, so anything that depends on
                // IAuthorisationResponseCache cannot be resolved while security is disabled.
                container.Register(Component.For<IAuthoriser>().ImplementedBy<NoSecurityAuthoriser>().LifestyleTransient());
            }

            return true;
        }
    }
}
