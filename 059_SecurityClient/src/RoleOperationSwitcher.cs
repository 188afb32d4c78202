namespace Security.Client
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using Core.Utility;
    using Factories;
    using SecurityInfrastructure.Entities;
    using ViewModels;

    /// <summary>
    /// This class contains the <see cref="RoleOperationViewModel"/> used in the <see cref="RoleOperationView"/> 
    /// which can be either a <see cref="CreateRoleViewModel"/> or an <see cref="EditRoleViewModel"/>.
    /// </summary>
    public class RoleOperationSwitcher : IRoleOperationSwitcher, INotifyPropertyChanged
    {
        private readonly IRoleOperationViewModelFactory roleOperationViewModelFactory;
        private RoleOperationViewModel roleOperationViewModel;
        private Task<CreateRoleViewModel> initialRoleViewModelTask;

        public RoleOperationSwitcher(IRoleOperationViewModelFactory roleOperationViewModelFactory)
        {
            ValueGuard.ThrowIfNull(roleOperationViewModelFactory, nameof(roleOperationViewModelFactory));

            this.roleOperationViewModelFactory = roleOperationViewModelFactory;
        }

        /// <summary>
        /// The <see cref="RoleOperationViewModel"/> that is bound to the <see cref="RoleOperationView"/>.
        /// This is the main ViewModel in the role area that determines the current role
        /// operation being performed.
        /// </summary>
        public RoleOperationViewModel RoleOperationViewModel
        {
            get
            {
                SetRoleOperationViewModelAsync();
                return roleOperationViewModel;
            }
            private set
            {
                roleOperationViewModel = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Switches (creates) the visual to an edit visual for the supplied <paramref name="roleToEdit"/> (if this is not null)
        /// or non-specific edit role visual otherwise. This method is to be used by the
        /// <see cref="EditRoleViewModel.SaveRoleCommand"/> after the role has been saved (success or otherwise) and also to be used by the
        /// <see cref="EditRoleViewModel.ReselectRoleCommand"/>.
        /// </summary>
        public async Task SwitchToEditRole(SecurityRole roleToEdit)
        {
            if (null == roleToEdit)
            {
                RoleOperationViewModel = await roleOperationViewModelFactory.CreateEditRoleViewModelNoRole();
                return;
            }

            RoleOperationViewModel = await roleOperationViewModelFactory.CreateEditRoleViewModel(roleToEdit);
        }

        /// <summary>
        /// Switches (creates) the visual to a create visual. This method is to be used by the
        /// <see cref="CreateRoleViewModel.CreateNewRoleCommand"/> after the role has been created (success or otherwise) and also to be used by the
        /// <see cref="EditRoleViewModel.CreateNewRoleCommand"/> 
        /// </summary>
        public async Task SwitchToCreateRole()
        {
            RoleOperationViewModel = await roleOperationViewModelFactory.CreateCreateRoleViewModel();
        }

        #region Private

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private async void SetRoleOperationViewModelAsync()
        {
            if (null == initialRoleViewModelTask && null == roleOperationViewModel)
            {
                initialRoleViewModelTask = roleOperationViewModelFactory.CreateCreateRoleViewModel();
                RoleOperationViewModel = await initialRoleViewModelTask;
            }
        }

        #endregion
    }
}
