/*
 * Declares a service holding observable system notification view models, with a parameterless
 * Initialise.
 */
using System.Collections.ObjectModel;

namespace Client.Shell.ViewModels
{
    public interface ISystemNotificationsService
    {
        ObservableCollection<SystemNotificationsViewModel> Notifications { get; }
        void Initialise();
    }
}
