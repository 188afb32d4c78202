namespace Security.Client.Factories
{
	using System.Linq;
	using global::Client.Mvvm.Commands;
	using Core.Utility;
	using Repositories;
	using SecurityInfrastructure.Entities;
	using ViewModels;

	/// <summary>
	/// Class PermissionCopy.
	/// Implements the <see cref="IPermissionCopy" />
	/// </summary>
	/// <seealso cref="IPermissionCopy" />
	public class PermissionCopy : IPermissionCopy
	{
		/// <summary>
		/// The permissions view model factory
		/// </summary>
		private readonly IWallPermissionsViewModelFactory permissionsViewModelFactory;
		/// <summary>
		/// The role repo
		/// </summary>
		private readonly ISecurityRepository<SecurityRole> roleRepo;

		/// <summary>
		/// Initializes a new instance of the <see cref="PermissionCopy" /> class.
		/// </summary>
		/// <param name="wallPermissionsViewModelFactory">The wall permissions view model factory.</param>
		/// <param name="roleRepository">The role repository.</param>
		public PermissionCopy(IWallPermissionsViewModelFactory wallPermissionsViewModelFactory, ISecurityRepository<SecurityRole> roleRepository)
		{
			ValueGuard.ThrowIfNull(wallPermissionsViewModelFactory, nameof(wallPermissionsViewModelFactory));
			ValueGuard.ThrowIfNull(roleRepository, nameof(roleRepository));

			this.permissionsViewModelFactory = wallPermissionsViewModelFactory;
			this.roleRepo = roleRepository;
		}
		/// <summary>
		/// Copies the permission view model from selected role.
		/// </summary>
		/// <param name="roleToCopyFrom">The role to copy from.</param>
		/// <param name="veiwModel">The veiw model.</param>
		public void CopyPermissionViewModelFromSelectedRole(SecurityRole roleToCopyFrom, RoleOperationViewModel veiwModel)
		{
			ValueGuard.ThrowIfNull(roleToCopyFrom, nameof(roleToCopyFrom));
			ValueGuard.ThrowIfNull(veiwModel, nameof(veiwModel));

			var securityRole = this.roleRepo.GetById(roleToCopyFrom.Id);
			var permissionViewModel = this.permissionsViewModelFactory.CreateWallPermissionsViewModel(securityRole);
			veiwModel.PermissionsViewModel.UpdatePermissionGranted(permissionViewModel);
		}
	}
}
