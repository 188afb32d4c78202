/*
 * Presents the role held by the information model as read-only properties plus a permission
 * summary table. Any property change on the model, whatever its name, re-raises change
 * notification for all role properties and rebuilds ListPermission in place. Each row pairs a
 * permission name with a comma-separated list of the translated names of its granted activities.
 * The translations come from the group's default permission set.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Client.Mvvm;
using Core.Language.Interface.Language;
using Core.Utility;
using Security.Client.Models;
using SecurityInfrastructure.Entities;

namespace Security.Client.ViewModels.Users
{
    public class RolePropertiesViewModel : ViewModelBase, IRolePropertiesViewModel
    {
        /// <summary>
        /// Section key passed to the translator when looking up activity names.
        /// </summary>
        private static readonly string RoleActivityKey = "RoleActivity";

        private readonly IInformationRoleModel informationModel;
        private readonly ITranslate translate;

        public RolePropertiesViewModel(IInformationRoleModel infomModel, ITranslate translate)
        {
            ValueGuard.ThrowIfNull(infomModel, nameof(infomModel));
            ValueGuard.ThrowIfNull(translate, nameof(translate));

            informationModel = infomModel;
            // ListPermission starts empty and is only filled when the model raises its first
            // PropertyChanged.
            informationModel.PropertyChanged += RoleChanged;
            this.translate = translate;

            ListPermission = new ObservableCollection<RolePermissionModel>();

        }
        public string RoleName { get { return informationModel.RoleName; } }
        
        public string RoleDescription { get { return informationModel.RoleDescription; } }

        public string WallName { get { return informationModel.WallName; } }

        public string CreatedBy { get { return informationModel.CreatedBy; } }

        public string CreatedByDate { get { return informationModel.CreatedByDate; } }

        public string ModifiedBy { get { return informationModel.ModifiedBy; } }

        public string ModifiedByDate { get { return informationModel.ModifiedByDate; } }

        public IEnumerable<SecurityUser> AssignedUsers { get { return informationModel.AssignedUsers; } }

        public ObservableCollection<RolePermissionModel> ListPermission { get; private set; }

        /// <summary>
        /// The property name in the event is ignored; every dependent property is notified and the
        /// table is rebuilt.
        /// </summary>
        private void RoleChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            
            OnPropertyChanged(nameof(CreatedBy));
            OnPropertyChanged(nameof(CreatedByDate));
            OnPropertyChanged(nameof(ModifiedBy));
            OnPropertyChanged(nameof(ModifiedByDate));
            OnPropertyChanged(nameof(AssignedUsers));
            OnPropertyChanged(nameof(RoleName));
            OnPropertyChanged(nameof(RoleDescription));
            OnPropertyChanged(nameof(WallName));

            ConvertRoleToActivitySummaryTable();
            OnPropertyChanged(nameof(ListPermission));
        }

        private void ConvertRoleToActivitySummaryTable()
        {
            // The collection is cleared and refilled rather than replaced, so bound views keep the
            // same collection instance.
            ListPermission.Clear();
            foreach (var permissionGroup in informationModel.PermissionGroups)
            {
                var translatedActivityNameMap = GetTranslatedActivityNameMap(permissionGroup);
                foreach (var permissions in permissionGroup.GroupPermissions)
                {
                    var permissionName = permissions.Name;
                    var permissionString = GetEnabledPermissionsString(permissions, translatedActivityNameMap);
                    // Rows with a blank name, or with no granted activity that has a translation,
                    // are left out.
                    if (!string.IsNullOrWhiteSpace(permissionName) && !string.IsNullOrWhiteSpace(permissionString))
                    {
                        var rolePermission = new RolePermissionModel(permissionName, permissionString);
                        ListPermission.Add(rolePermission);
                    }
                }
            }
        }

        private string GetEnabledPermissionsString(SecurityPermission permissions, IDictionary<string, string> translatedActivityNames)
        {
            var permissionstring = string.Empty;

            foreach (var activity in permissions.PermissionActivities)
            {
                // Activities missing from the map are skipped even when granted, so only
                // activities listed in the group's default permissions can appear.
                if (activity.PermissionGranted && translatedActivityNames.TryGetValue(activity.ActivityName.Name, out var translatedActivity))
                {
                    permissionstring += ", " + translatedActivity;
                }
            }            

            if (permissionstring != string.Empty)
            {
                // Drops the leading separator: granted Read and Write build ", Read, Write", which
                // becomes "Read, Write".
                permissionstring = permissionstring.Substring(2);
            }
            return permissionstring;
        }

        private IDictionary<string,string> GetTranslatedActivityNameMap(SecurityPermissionGroup permissionGroup)
        {
            var translatedStrings = new Dictionary<string,string>();
            foreach (var activity in permissionGroup.DefaultPermissions.PermissionActivities)
            {
                var translatedString = translate.Element(RoleActivityKey, activity.ActivityName.TranslationId, activity.ActivityName.Name);
                // Keyed by the untranslated activity name; a repeated name keeps the translation
                // of its last occurrence.
                translatedStrings[activity.ActivityName.Name] = translatedString;
            }

            return translatedStrings;
        }
    }
}
