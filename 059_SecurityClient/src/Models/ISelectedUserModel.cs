/*
 * Contract for a model that holds the selected and assigned user list items and the selected
 * role's wall and role ids. It offers add, remove, clear and refresh operations on them.
 */
namespace Security.Client.Models
{
    using System;
    using System.Collections.Generic;
    using SecurityInfrastructure.Entities;
    using Security.Client.ViewModels.Users;

    public interface ISelectedUserModel
    {
        /// <summary>
        /// These are settable EventHandler&lt;bool&gt; properties rather than events, so any holder
        /// can replace or clear the handler.
        /// </summary>
        EventHandler<bool> SelectListUpdated { get; set; }

        EventHandler<bool> RoleChanged { get; set; }

        List<SortedListItemViewModel> SelectedUsers { get; }

        List<SortedListItemViewModel> AssignedUsers { get; }

        int WallId { get; }

        int RoleId { get; }

        bool HasSelectedRole { get; }

        void AddUser( List<SortedListItemViewModel> users );

        void RemoveUser( List<SortedListItemViewModel> users );

        void SetSelectedRole( SecurityRole selectedRole );

        void ClearSelectedRole();

        void ClearUser();

        void RefreshCurrentRole();
    }
}
