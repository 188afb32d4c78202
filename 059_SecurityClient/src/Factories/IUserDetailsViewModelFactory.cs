/*
 * Contract for building a user-details view model for one user, given all users and all walls, and
 * for refreshing an existing one asynchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Security.Client.ViewModels.Users;
using SecurityInfrastructure.Entities;

namespace Security.Client.Factories
{
    public interface IUserDetailsViewModelFactory
    {
        UserDetailsViewModel CreateUserDetailsViewModel(SecurityUser securityUser,
            IEnumerable<SecurityUser> allUsers, IEnumerable<SecurityWall> allWalls);
        Task<UserDetailsViewModel> UpdateUserDetailsViewModelAsync(UserDetailsViewModel userDetailsViewModel);
    }
}
