/*
 * Read-only display data: who created and last modified the item, with those dates as strings, and
 * the assigned SecurityUser entities.
 */
namespace Security.Client.ViewModels.Users {
    using System.Collections.Generic;
    using SecurityInfrastructure.Entities;

    public interface IRolePropertiesViewModel {

        string CreatedBy { get; }

        string CreatedByDate { get; }

        string ModifiedBy { get; }

        string ModifiedByDate { get; }

        IEnumerable<SecurityUser> AssignedUsers { get; }
    }
}
