/*
 * Contract offering synchronous and task-based ways to build an import-users view model.
 */
using System.Threading.Tasks;
using Security.Client.ViewModels.Users;

namespace Security.Client.Factories
{
    public interface IImportUsersViewModelFactory
    {
        ImportUsersViewModel Create();
        Task<ImportUsersViewModel> CreateAsync();
    }
}
