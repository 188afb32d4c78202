using System.ServiceModel;
using NLog;
using Security.Service;
using SecurityInfrastructure.Service;

namespace DesktopServer.Security.Infrastructure
{
    /// <summary>
    /// The desktop server's connection to the security administration service of the security server, through the
    /// client endpoint of the program's configuration; opened anew when it has closed or failed
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public sealed class SecurityAdminServiceConnection : ISecurityServiceCallbacks
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly object synchronisationObject = new object();

        private ISecurityAdminService securityAdminService;

        public ISecurityAdminService SecurityAdminService
        {
            get
            {
                lock (synchronisationObject)
                {
                    var channel = (ICommunicationObject)securityAdminService;
                    if (channel == null || channel.State == CommunicationState.Faulted || channel.State == CommunicationState.Closed)
                    {
                        channel?.Abort();
                        securityAdminService = new DuplexChannelFactory<ISecurityAdminService>(new InstanceContext(this), "*").CreateChannel();
                    }

                    return securityAdminService;
                }
            }
        }

        public void DatabaseUpdateCallback()
        {
            Logger.Debug("Security database updated");
        }
    }
}
