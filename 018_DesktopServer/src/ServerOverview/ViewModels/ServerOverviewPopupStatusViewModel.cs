/*
 * Supplies status text for the tray popup: the dongle serial number, the licence type, and whether
 * the security server is enabled. Dongle values are read through PerformDongleOperation, which
 * turns a LicensingException into null. When that happens, the serial number falls back to an
 * empty string and the licence type falls back to the unknown-licence message. The security status
 * string is recomputed from the service on each read. A SecurityEnabled change on the service is
 * mapped to a SecurityServerStatus notification.
 */
namespace DesktopServer.ServerOverview.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using DesktopServer.Core.Services.Interfaces;
    using DesktopServer.Domain.Annotations;
    using Shared.Licensing.Interface;

    internal class ServerOverviewPopupStatusViewModel : IServerOverviewPopupStatusViewModel, INotifyPropertyChanged
    {
        private readonly ISecurityServerService securityServerService;
        private readonly Lazy<string> licenseType;
        private readonly Lazy<string> dongleSerialNumber;
        private readonly Lazy<string> unknownLicenseTypeMessage;
        public event PropertyChangedEventHandler PropertyChanged;

        public string DongleSerialNumber => PerformDongleOperation(() => dongleSerialNumber.Value) ?? string.Empty;

        public string LicenseType => PerformDongleOperation(() => licenseType.Value)
                                       ?? unknownLicenseTypeMessage.Value;

        public string SecurityServerStatus => securityServerService.SecurityEnabled ? "Enabled" : "Disabled";

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void SecurityServerServiceOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ISecurityServerService.SecurityEnabled))
            {
                OnPropertyChanged(nameof(SecurityServerStatus));
            }
        }

        /// <summary>
        /// Only LicensingException is caught. Any other exception from the operation propagates to
        /// whoever read the property.
        /// </summary>
        private static string PerformDongleOperation(Func<string> operation)
        {
            try
            {
                return operation.Invoke();
            }
            catch (LicensingException)
            {
                // Ignore, we will display a default message. The user will see anyway they don't have a dongle / licence.
            }

            return null;
        }
    }
}
