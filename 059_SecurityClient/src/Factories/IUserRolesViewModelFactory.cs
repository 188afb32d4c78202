/*
 * Contract for building a user-roles view model asynchronously and for refreshing one that is
 * already built.
 */
using System.Threading.Tasks;
using Security.Client.ViewModels.Users;

namespace Security.Client.Factories
{
    public interface IUserRolesViewModelFactory
    {
        Task<UserRolesViewModel> CreateAsync();
        Task<UserRolesViewModel> UpdateAsync(UserRolesViewModel userRolesViewModel);
    }
}
