/*
 * Declares the role-editing contracts: a dirty flag with edit or create tab state, a confirmation
 * hook keyed by SecurityActionType, and the role-edit model. That model exposes the selected role,
 * its wall and users, read-only audit fields, and methods that refresh, select, mark dirty and
 * switch tabs.
 */
using System;
using System.Collections.Generic;
using Security.Client.ViewModels.Users;
using System.Collections.ObjectModel;
using SecurityInfrastructure.Entities;

namespace Security.Client.Models.RoleModels
{
    public interface IConfirmOnDirtyOperation
    {
        bool ConfirmAction(SecurityActionType securityAction);
    }

    public interface IRoleChangeModel
    {
        bool IsDirty { get; set; }

        bool IsEditTab { get; set; }
    }

    public interface IRoleToEditModel
    {
        /// <summary>
        /// A settable delegate rather than an event, so consumers assign or replace the handler
        /// instead of subscribing with +=.
        /// </summary>
        EventHandler RefreshRoleList { get; set; }
        SecurityRole RoleToEdit { get; set; }
        SecurityWall SelectedWall { get; set; }
        string WallName { get; }
        string ServerName { get; }
        int RoleId { get; }
        string CreatedBy { get; }
        string CreatedByDate { get; }
        string ModifiedBy { get; }
        string ModifiedByDate { get; }
        string RoleName { get; set; }
        string RoleDescription { get; set; }

        ObservableCollection<SortedListItemViewModel> Users { get; set; }
        bool HasAvailableRoles { get; set; }
        bool RoleHasUser();

        void RefreshRoleCollection();

        bool IsRoleSelected();

        void UpdateSelectedWall(int id);
        /// <summary>
        /// SortedList orders its string keys with the default comparer and throws ArgumentException
        /// when a duplicate key is added.
        /// </summary>
        SortedList<string, IEnumerable<SortedListItemViewModel>> GetRoleItemList(SecurityWall wall);
        void UnselectRole();
        void CreateUsersUIList(SecurityRole role);
        void RefreshRole();
        void SetRoleIsDirty();
        void ClearRoleIsDirty();
        void SetIsEditTab();
        void SetIsCreateTab();

        /// <summary>
        /// Same signature as IConfirmOnDirtyOperation.ConfirmAction, but this interface does not
        /// inherit from it.
        /// </summary>
        bool ConfirmAction(SecurityActionType securityAction);
    }

    /// <summary>
    /// Members take implicit values 0 to 4 in declaration order, so inserting or reordering members
    /// changes the numbers of those after them.
    /// </summary>
    public enum SecurityActionType
    {
        Reset,
        RoleChange,
        Closing,
        BasedOnRoleChanged,
        Quit
    }
}
