/*
 * Declares the contracts the user screens rely on: a holder through which user tabs share one
 * information-role model and one selected-user model, an importer that reads LdapUser records and
 * imports chosen list items, and a wall-roles model that loads servers and roles and saves edited
 * grid cells.
 */
using SecurityInfrastructure.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using Security.Client.ViewModels.Users;

namespace Security.Client.Models
{
    public interface ISharedUserTabModels
    {
        IInformationRoleModel InformationRoleModel { get; set; }

        ISelectedUserModel SelectedUserModel { get; set; }
    }

    public interface IUserImporter
    {
        Task<IEnumerable<LdapUser>> GetAllLdapUsers();

        Task ImportUsersAsync(IEnumerable<SortedListItemViewModel> userGuids);

        /// <summary>
        /// Synchronous counterpart of ImportUsersAsync; unlike the async form it reports a bool
        /// result to the caller.
        /// </summary>
        bool ImportUsers(IEnumerable<SortedListItemViewModel> userGuids);
    }

    /// <summary>
    /// wall roles model
    /// </summary>
    public interface IWallRolesModel
    {
        Task<IEnumerable<SecurityInfrastructure.Entities.SecurityServer>> GetServersAsync();

        Task<IEnumerable<SecurityInfrastructure.Entities.SecurityRole>> GetRolesAsync();

        Task UpdateRolesAsync(IEnumerable<ViewModels.Users.CellViewModel> cellViewModels);
    }
}
