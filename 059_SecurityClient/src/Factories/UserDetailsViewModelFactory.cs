namespace Security.Client.Factories
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;
	using Core.Utility;
	using Repositories;
	using ViewModels.Users;
	using SecurityInfrastructure;
	using SecurityInfrastructure.Entities;

	/// <summary>
	/// Class UserDetailsViewModelFactory.
	/// Implements the <see cref="IUserDetailsViewModelFactory" />
	/// </summary>
	/// <seealso cref="IUserDetailsViewModelFactory" />
	public class UserDetailsViewModelFactory : IUserDetailsViewModelFactory
	{
		/// <summary>
		/// The client security repositories
		/// </summary>
		private readonly ClientSecurityRepositories clientSecurityRepositories;
		/// <summary>
		/// Initializes a new instance of the <see cref="UserDetailsViewModelFactory" /> class.
		/// </summary>
		/// <param name="clientSecurityRepositories">The client security repositories.</param>
		public UserDetailsViewModelFactory(ClientSecurityRepositories clientSecurityRepositories)
		{
			ValueGuard.ThrowIfNull(clientSecurityRepositories, nameof(clientSecurityRepositories));
			this.clientSecurityRepositories = clientSecurityRepositories;
		}
		/// <summary>
		/// Creates the user details view model.
		/// </summary>
		/// <param name="securityUser">The security user.</param>
		/// <param name="allUsers">All users.</param>
		/// <param name="allWalls">All walls.</param>
		/// <returns>Security.Client.ViewModels.Users.UserDetailsViewModel.</returns>
		public UserDetailsViewModel CreateUserDetailsViewModel(SecurityUser securityUser, IEnumerable<SecurityUser> allUsers, IEnumerable<SecurityWall> allWalls)
		{
			var model = new UserDetailsViewModel(securityUser, allUsers, allWalls, this.clientSecurityRepositories, this /* NOTE: INTENTIONALLY PASSING THIS REFERENCE*/);
			return model;
		}

		/// <summary>
		/// Updates the user details view model asynchronous.
		/// </summary>
		/// <param name="userDetailsViewModel">The user details view model.</param>
		/// <returns>Task&lt;UserDetailsViewModel&gt;.</returns>
		public async Task<UserDetailsViewModel> UpdateUserDetailsViewModelAsync(UserDetailsViewModel userDetailsViewModel)
		{
			userDetailsViewModel.AllUsers = await this.clientSecurityRepositories.ClientUserRepository.GetAllAsync();
			List<SecurityWall> orderedWalls = (await this.clientSecurityRepositories.ClientServerRepository.GetAllAsync())
									.OrderBy(server => server.Name).ToList().AsReadOnly().SelectMany(server => server.Walls).Distinct().ToList();
			userDetailsViewModel.AllWalls = orderedWalls;

			SecurityUser securityUser = userDetailsViewModel
				.AllUsers
				.FirstOrDefault(dbUser => dbUser.Guid == userDetailsViewModel.SecurityUser.Guid);
			userDetailsViewModel.SecurityUser = securityUser;

			return userDetailsViewModel;
		}
	}
}
