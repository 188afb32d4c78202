/*
 * Holds one translator, one role operation switcher and one role selection view model, each
 * checked for null in the constructor. Every call then returns a new management view model built
 * around those same three instances, so all such view models share them.
 */
using Security.Client.ViewModels;
using Security.Client.ViewModels.Roles;
using Core.Language.Interface.Language;
using Core.Utility;
namespace Security.Client.Factories
{
    /// <summary>
    /// Factory that creates a <see cref="RoleManagementViewModel"/> with its stored dependencies.
    /// </summary>
    public class RoleManagementViewModelFactory : IRoleManagementViewModelFactory
    {
        /// <summary>
        /// The three stored dependencies are the same instances passed into every created view
        /// model.
        /// </summary>
        private readonly ITranslate translate;

        private readonly IRoleOperationSwitcher roleOperationSwitcher;

        private readonly IRoleSelectionViewModel roleSelectionViewModel;

        /// <summary>
        /// Constructor for <see cref="RoleManagementViewModelFactory"/>
        /// </summary>
        /// <param name="translate"><see cref="ITranslate"/></param>
        /// <param name="roleOperationSwitcher"><see cref="IRoleOperationSwitcher"/></param>
        /// <param name="roleSelectionViewModel"><see cref="IRoleSelectionViewModel"/></param>
        public RoleManagementViewModelFactory(ITranslate translate, IRoleOperationSwitcher roleOperationSwitcher, IRoleSelectionViewModel roleSelectionViewModel)
        {
            // Each argument is checked before any field is set, so a null argument stops
            // construction with no partly built factory.
            ValueGuard.ThrowIfNull(translate, "translate");
            ValueGuard.ThrowIfNull(roleOperationSwitcher, "roleOperationSwitcher");
            ValueGuard.ThrowIfNull(roleSelectionViewModel, "roleSelectionViewModel");
            
            this.roleSelectionViewModel = roleSelectionViewModel;
            this.translate = translate;
            this.roleOperationSwitcher = roleOperationSwitcher;
        }

        /// <inheritdoc />
        public RoleManagementViewModel CreateRoleManagementViewModel()
        {
            // Each call returns a new view model, but the switcher and the selection view model
            // are shared with every earlier one, so a selection made in one shows in the others.
            return new RoleManagementViewModel(translate, roleOperationSwitcher, roleSelectionViewModel);
        }
    }
}
