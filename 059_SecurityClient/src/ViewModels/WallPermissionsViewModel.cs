/*
 * Holds the permission groups shown for one wall id and answers questions across them. It can
 * collect every permission, report whether any group has committable changes or any permission
 * set, reset all groups, and copy granted flags from another instance by pairing groups on their
 * translated names. It can also return the groups with their matching permissions stripped of role
 * and ids. Groups are added one at a time through AddPermissionGroupViewModel.
 */
namespace Security.Client.ViewModels
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using global::Client.Mvvm;
    using Core.Language.Interface.Language;
    using Core.Utility;
    using SecurityInfrastructure.Entities;

    public class WallPermissionsViewModel : ViewModelBase
    {
        private int wallId;

        public WallPermissionsViewModel(ITranslate translation, int wallId)
        {
            ValueGuard.ThrowIfNull(translation, nameof(translation));

            PermissionGroupViewModels = new ObservableCollection<PermissionGroupViewModel>();
            this.wallId = wallId;
        }

        public ObservableCollection<PermissionGroupViewModel> PermissionGroupViewModels { get; set; }

        /// <summary>
        /// Compares only against the wall id given at construction.
        /// </summary>
        public bool DoesWallMatch(int id)
        {
            return id == this.wallId;
        }

        /// <summary>
        /// Returns the AccessPermission of every permission view model across all groups, in group
        /// order.
        /// </summary>
        public List<SecurityPermission> GetAllGroupPermissions()
        {
            var allPermissions = new List<SecurityPermission>();

            foreach (var group in PermissionGroupViewModels)
            {
                foreach (var permision in group.PermissionViewModels)
                {
                    var newPermission = permision.AccessPermission;

                    allPermissions.Add(newPermission);
                }
            }

            return allPermissions;
        }

        /// <summary>
        /// For each permission view model, it finds the first group permission with the same Name
        /// in group.Group. It sets that permission's Role to null and sets its Id and every
        /// activity Id to 0. Group permissions without a matching view model are left as they are.
        /// </summary>
        public List<SecurityPermissionGroup> GetAllPermissionGroupsWithoutRoleOrIds()
        {
            var allPermissionGroups = new List<SecurityPermissionGroup>();
            foreach (var group in PermissionGroupViewModels)
            {
                var newGroup = group.Group;

                foreach (var permissionViewModel in group.PermissionViewModels)
                {
                    var permissionName = permissionViewModel.AccessPermission.Name;

                    // First throws InvalidOperationException when the group has no permission with
                    // that name.
                    var matchingPermission =
                        newGroup.GroupPermissions.First(permission => permission.Name == permissionName);
                    matchingPermission.Role = null;
                    matchingPermission.Id = 0;
                    foreach (var activity in matchingPermission.PermissionActivities)
                    {
                        activity.Id = 0;
                    }
                }

                // Each group is added once, after its permissions have been processed.
                allPermissionGroups.Add(group.Group);
            }

            return allPermissionGroups;
        }

        /// <summary>
        /// Null throws; duplicates are not checked.
        /// </summary>
        public void AddPermissionGroupViewModel(PermissionGroupViewModel groupViewModel)
        {
            ValueGuard.ThrowIfNull(groupViewModel, nameof(groupViewModel));
            PermissionGroupViewModels.Add(groupViewModel);
        }

        public void ResetPermissions()
        {
            foreach (var groupViewModel in PermissionGroupViewModels)
            {
                groupViewModel.ResetPermissions();
            }
        }

        /// <summary>
        /// Pairs each group with the first current group whose GroupName.Name equals its GroupName.
        /// Groups without a partner are skipped. It returns true at the first group that reports
        /// committable changes, and false when there are no groups or none report changes.
        /// </summary>
        public bool CanCommitChanges(IEnumerable<SecurityPermissionGroup> currentRolePermissionGroup)
        {
            foreach (var group in PermissionGroupViewModels)
            {
                var groupRole =
                    currentRolePermissionGroup.FirstOrDefault(role => role.GroupName.Name == group.GroupName);
                if (groupRole == null)
                {
                    continue;
                }

                if (group.CanCommitChanges(groupRole))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A null argument does nothing. Groups are paired by TranslatedGroupName, so one group can
        /// take updates from several incoming groups with the same name, and a group with no match
        /// keeps its flags.
        /// </summary>
        public void UpdatePermissionGranted(WallPermissionsViewModel newGroupViewModel)
        {
            if (newGroupViewModel == null)
            {
                return;
            }

            foreach (var groupViewModel in PermissionGroupViewModels)
            {
                foreach (var newGroup in newGroupViewModel.PermissionGroupViewModels)
                {
                    if (groupViewModel.TranslatedGroupName != newGroup.TranslatedGroupName)
                    {
                        continue;
                    }

                    groupViewModel.UpdatePermissionGranted(newGroup);
                }
            }
        }

        /// <summary>
        /// True as soon as any group reports a set permission; false for an empty collection.
        /// </summary>
        public bool IsAPermissionSet()
        {
            foreach (var group in PermissionGroupViewModels)
            {
                if (group.IsAPermissionSet())
                {
                    return true;
                }
            }

            return false;
        }
    }
}
