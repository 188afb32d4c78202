/*
 * Holds the current role-operation view model, which is switched between editing a given role and
 * creating a new one. Property changes are reported through INotifyPropertyChanged.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using Security.Client.ViewModels;
using SecurityInfrastructure.Entities;

namespace Security.Client
{
    public interface IRoleOperationSwitcher : INotifyPropertyChanged
    {
        RoleOperationViewModel RoleOperationViewModel { get; }
        Task SwitchToEditRole(SecurityRole roleToEdit);
        Task SwitchToCreateRole();
    }
}
