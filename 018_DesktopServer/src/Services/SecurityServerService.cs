/*
 * Starts the security server process when licensing allows it and exposes whether URM security is
 * enabled. InitialiseAsync first raises a change notification for SecurityEnabled, so bound views
 * re-read it. It then starts the process only if the licensing object says the server should run.
 */
using System.Threading.Tasks;
using DesktopServer.Core.Services.Interfaces;
using DesktopServer.Security.Interface.Infrastructure;
using NLog;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DesktopServer.Services
{
    public class SecurityServerService : ISecurityServerService, INotifyPropertyChanged
    {
        private readonly ISecurityProcessHandler securityProcessHandler;
        private readonly ISecurityLicensing securityLicensing;
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        
        /// <summary>
        /// Computed on every read. A null licensing dependency yields false instead of throwing.
        /// </summary>
        public bool SecurityEnabled => securityLicensing?.IsUrmEnabled() ?? false;

        public SecurityServerService(ISecurityProcessHandler securityProcessHandler, ISecurityLicensing securityLicensing)
        {
            this.securityProcessHandler = securityProcessHandler;
            this.securityLicensing = securityLicensing;
        }
        
        public async Task InitialiseAsync()
        {
            OnPropertyChanged(nameof(SecurityEnabled));

            // This line dereferences securityLicensing directly, so the dependency must be
            // non-null by this point.
            if (!securityLicensing.ShouldSecurityServerBeStarted)
            {
                Logger.Info("Not starting security server - not supported or off domain/network");
                return;
            }

            await securityProcessHandler.ProcessStartSecurityServerAsync();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the name only when the caller omits it. InitialiseAsync passes
        /// the name explicitly.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
