/*
 * Read-only status text for the overview popup: dongle serial number, licence type and security
 * server status, with change notification.
 */
using System.ComponentModel;

namespace DesktopServer.ServerOverview.ViewModels
{
    internal interface IServerOverviewPopupStatusViewModel : INotifyPropertyChanged
    {
        string DongleSerialNumber { get; }

        string LicenseType { get; }

        string SecurityServerStatus { get; }
    }
}
