/*
 * Contract for a model around one security role that exposes its name, description, wall, audit
 * fields, assigned users and permission groups, and raises property-change notifications. It also
 * offers refresh and clear operations.
 */
namespace Security.Client.Models
{
    using System.Collections.Generic;
    using SecurityInfrastructure.Entities;

    public interface IInformationRoleModel : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// This is the only settable member; the others are get-only.
        /// </summary>
        SecurityRole InformationRole { set; get; }

        string RoleName { get; }

        string RoleDescription { get; }

        string WallName { get; }

        string CreatedBy { get; }

        /// <summary>
        /// The dates are exposed as strings, so each implementer chooses how they are formatted.
        /// </summary>
        string CreatedByDate { get; }

        string ModifiedBy { get; }

        string ModifiedByDate { get; }

        IEnumerable<SecurityUser> AssignedUsers { get; }

        IEnumerable<SecurityPermissionGroup> PermissionGroups { get; }

        void RefreshCurrentRole();

        void ClearSelectedRole();
    }
}
