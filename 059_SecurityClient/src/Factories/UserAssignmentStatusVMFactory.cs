namespace Security.Client.Factories
{
	using Core.Language.Interface.Language;
	using Core.Utility;
	using Models;
	using Repositories;
	using ViewModels.Users;

	/// <summary>
	/// Class UserAssignmentStatusVMFactory.
	/// Implements the <see cref="IUserAssignmentStatusVMFactory" />
	/// </summary>
	/// <seealso cref="IUserAssignmentStatusVMFactory" />
	public class UserAssignmentStatusVMFactory : IUserAssignmentStatusVMFactory
	{
		/// <summary>
		/// The translate
		/// </summary>
		private ITranslate translate;

		/// <summary>
		/// Initializes a new instance of the <see cref="UserAssignmentStatusVMFactory" /> class.
		/// </summary>
		/// <param name="translate">The translate.</param>
		public UserAssignmentStatusVMFactory(ITranslate translate)
		{
			ValueGuard.ThrowIfNull(translate,nameof(translate));
			this.translate = translate;
		}
		/// <summary>
		/// Creates the user assignment status view model.
		/// </summary>
		/// <param name="clientSecurityRepositories">The client security repositories.</param>
		/// <param name="selectedUsersModel"></param>
		/// <param name="informationRoleModel"></param>
		/// <returns>IUserAssignmentStatusViewModel.</returns>
		public IUserAssignmentStatusViewModel CreateUserAssignmentStatusViewModel(ClientSecurityRepositories clientSecurityRepositories, ISelectedUserModel selectedUsersModel, IInformationRoleModel informationRoleModel)
		{
			ValueGuard.ThrowIfNull(clientSecurityRepositories, nameof(clientSecurityRepositories));
			ValueGuard.ThrowIfNull(selectedUsersModel, nameof(selectedUsersModel));
			ValueGuard.ThrowIfNull(informationRoleModel, nameof(informationRoleModel));
            return new UserAssignmentStatusViewModel(clientSecurityRepositories, selectedUsersModel, informationRoleModel, this.translate);
		}
	}
}
