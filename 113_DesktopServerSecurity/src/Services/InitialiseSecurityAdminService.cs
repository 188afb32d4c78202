using System;
using System.ServiceModel;
using DesktopServer.Security.Infrastructure;
using DesktopServer.Security.Interface.Infrastructure;
using DesktopServer.Security.Interface.Services;
using NLog;

namespace DesktopServer.Security.Services
{
    /// <summary>
    /// Opens the connection to the security administration service at start-up, once the security server has been
    /// started; without the security server there is nothing to reach
    /// </summary>
    internal sealed class InitialiseSecurityAdminService : IInitialiseSecurityAdminService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly ISecurityLicensing securityLicensing;
        private readonly SecurityAdminServiceConnection securityAdminServiceConnection;

        public InitialiseSecurityAdminService(ISecurityLicensing securityLicensing, SecurityAdminServiceConnection securityAdminServiceConnection)
        {
            this.securityLicensing = securityLicensing;
            this.securityAdminServiceConnection = securityAdminServiceConnection;
        }

        public void Initialise()
        {
            if (!securityLicensing.ShouldSecurityServerBeStarted)
            {
                Logger.Info("Security administration not initialised - security server not started");
                return;
            }

            try
            {
                ((ICommunicationObject)securityAdminServiceConnection.SecurityAdminService).Open();
                Logger.Info("Security administration initialised");
            }
            catch (Exception e) when (e is CommunicationException || e is TimeoutException)
            {
                Logger.Error(e, "Security administration service could not be reached");
            }
        }
    }
}
