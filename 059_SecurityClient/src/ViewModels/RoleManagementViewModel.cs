/*
 * Hosts the role administration screen by pairing a role selection view model with whichever role
 * operation the switcher currently holds. It relays the switcher's RoleOperationViewModel change
 * so bindings pick up the new operation, and refreshes both parts on demand.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using Client.Mvvm;
using Core.Language.Interface.Language;
using Security.Client.ViewModels.Roles;

namespace Security.Client.ViewModels
{
    public class RoleManagementViewModel : ViewModelBase, ISecurityViewModel
    {
        private static readonly string RoleAdminString = "RoleAdministration";
        private static readonly string RoleAdminKey = "0013";
        private static readonly string RoleAdminDefault = "Roles";

        private readonly IRoleSelectionViewModel roleSelection;
        private readonly IRoleOperationSwitcher roleOperationSwitcher;

        public RoleManagementViewModel(ITranslate translate, IRoleOperationSwitcher roleOperationSwitcher, IRoleSelectionViewModel roleSelection)
        {
            this.roleOperationSwitcher = roleOperationSwitcher;
            this.roleOperationSwitcher.PropertyChanged += RoleOperationSwitcherOnPropertyChanged;

            this.roleSelection = roleSelection;
            // Looks up the caption in the RoleAdministration section under key 0013, passing
            // "Roles" as the default text.
            DisplayName = translate.Element(RoleAdminString, RoleAdminKey, RoleAdminDefault);
        }

        public RoleOperationViewModel RoleOperationViewModel => roleOperationSwitcher.RoleOperationViewModel;

        public string DisplayName { get; }

        public bool IsBusy { get; set; }

        public IRoleSelectionViewModel RoleSelectionVM => roleSelection;

        /// <summary>
        /// The selection is refreshed first and then the current operation, one after the other.
        /// The operation is read from the switcher at that point, so a switch made during the first
        /// await is the one updated.
        /// </summary>
        public async Task<ISecurityViewModel> UpdateAsync()
        {
            await roleSelection.UpdateAsync();
            await RoleOperationViewModel.Update();
            return this;
        }

        private void RoleOperationSwitcherOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only the switcher's RoleOperationViewModel change is forwarded; its other property
            // changes are ignored.
            if (propertyChangedEventArgs.PropertyName == nameof(RoleOperationViewModel))
            {
                OnPropertyChanged(nameof(RoleOperationViewModel));
            }
        }
    }
}
