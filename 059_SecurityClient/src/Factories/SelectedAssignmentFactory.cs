namespace Security.Client.Factories
{
	using global::Client.Mvvm.Commands;
	using Core.Utility;
	using Models;
	using ViewModels.Users;

	/// <summary>
	/// Class SelectedAssignmentFactory.
	/// Implements the <see cref="ISelectedAssignmentFactory" />
	/// </summary>
	/// <seealso cref="ISelectedAssignmentFactory" />
	public class SelectedAssignmentFactory : ISelectedAssignmentFactory
	{
		/// <summary>
		/// Creates the selected user view model.
		/// </summary>
		/// <param name="model"></param>
		/// <returns>ISelectedAssignmentViewModel.</returns>
		public ISelectedAssignmentViewModel CreateSelectedAssignmentViewModel(ISelectedUserModel model)
		{
			ValueGuard.ThrowIfNull(model, nameof(model));
			return new SelectedAssignmentViewModel(model);
		}
	}
}
