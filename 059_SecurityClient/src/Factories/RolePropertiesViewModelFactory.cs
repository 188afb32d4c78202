namespace Security.Client.Factories
{
	using Core.Language.Interface.Language;
	using Core.Utility;
	using Models;
	using ViewModels.Users;

	/// <summary>
	/// Class RolePropertiesViewModelFactory.
	/// Implements the <see cref="IRolePropertiesViewModelFactory" />
	/// </summary>
	/// <seealso cref="IRolePropertiesViewModelFactory" />
	public class RolePropertiesViewModelFactory : IRolePropertiesViewModelFactory
	{
		/// <summary>
		/// The translate
		/// </summary>
		private readonly ITranslate translate;

		/// <summary>
		/// Initializes a new instance of the <see cref="RolePropertiesViewModelFactory" /> class.
		/// </summary>
		/// <param name="translate">The translate.</param>
		public RolePropertiesViewModelFactory(ITranslate translate)
		{
			ValueGuard.ThrowIfNull(translate, nameof(translate));
			this.translate = translate;
		}
		/// <summary>
		/// Creates the role properties view model.
		/// </summary>
		/// <param name="informationRoleModel"></param>
		/// <returns>Security.Client.ViewModels.Users.IRolePropertiesViewModel.</returns>
		public IRolePropertiesViewModel CreateRolePropertiesViewModel(IInformationRoleModel informationRoleModel)
		{
			ValueGuard.ThrowIfNull(informationRoleModel, nameof(informationRoleModel));
			return new RolePropertiesViewModel(informationRoleModel, this.translate);
		}
	}
}
