namespace Security.Client.Factories
{
	using global::Client.Mvvm.Commands;
	using Core.Utility;
	using Models;
	using ViewModels.Users;

	/// <summary>
	/// Class AssignedUserViewModelFactory.
	/// </summary>
	/// <seealso cref="IAssignedUserViewModelFactory" />
	public class AssignedUserViewModelFactory : IAssignedUserViewModelFactory
	{
		/// <summary>
		/// Creates the assigned user view model.
		/// </summary>
		/// <param name="model"></param>
		/// <returns>Security.Client.ViewModels.Users.IAssignedUserViewModel.</returns>
		public IAssignedUserViewModel CreateAssignedUserViewModel(ISelectedUserModel model)
		{
			ValueGuard.ThrowIfNull(model,nameof(model));
			return new AssignedUserViewModel(model);
		}
	}
}
