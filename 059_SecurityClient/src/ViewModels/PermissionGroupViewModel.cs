/*
 * Keeps a group of permission view models in step with a row of group-wide activity checkboxes and
 * one "All" checkbox. Changes flow both ways. Ticking a group activity or "All" pushes the value
 * into every permission. A change to a single permission's activity comes back through its
 * AccessPermissionChanged event and recomputes the matching group checkbox, then "All". A snapshot
 * of the default permission activities, taken when DefaultPermissions is set, is compared with a
 * role's current group in CanCommitChanges to tell whether anything changed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Core.Language.Interface.Language;
using Core.Utility;
using SecurityInfrastructure.Entities;

namespace Security.Client.ViewModels
{
    public class PermissionGroupViewModel : ViewModelBase
    {
        /// <summary>
        /// Translation section used for the "All" caption.
        /// </summary>
        protected string PermissionsSection => "WallPermissions";

        private static readonly string AllKey = "0001";
        private static readonly string AllString = "All";

        /// <summary>
        /// Null only when the protected parameterless constructor was used, in which case AllText
        /// cannot be read.
        /// </summary>
        private readonly ITranslate translate;
        private ICommand allCommand;

        private IList<SecurityActivityViewModel> groupActivities;
        private bool isAllChecked;
        private ObservableCollection<PermissionViewModel> permissionViewModels;
        /// <summary>
        /// Set only while HandleAllActivitiesCommand pushes one activity into every permission, so
        /// the per-permission change events it causes are not recounted one by one.
        /// </summary>
        private bool ignoreAccessPermissionPropertyChangedNotifications;
        private ICommand allActivitiesCommand;
        /// <summary>
        /// Detached copy of the default activities' granted flags, taken in the DefaultPermissions
        /// setter and compared in CanCommitChanges.
        /// </summary>
        private IEnumerable<SecurityActivity> orginalDefaultPermissionActivities;
        private PermissionViewModel defaultPermissions;

        /// <summary>
        /// The public constructor starts with empty collections, so the handlers and recount logic
        /// are wired from the start.
        /// </summary>
        public PermissionGroupViewModel(ITranslate translation)
        {
            translation.ThrowIfNull(nameof(translation));
            translate = translation;
            PermissionViewModels = new ObservableCollection<PermissionViewModel>();
            groupActivities = new List<SecurityActivityViewModel>();
        }

        protected PermissionGroupViewModel()
        {
        }

        public string TranslatedGroupName { get; set; }

        public string GroupName { get; set; }

        public bool ContainsPermissions
        {
            get { return PermissionViewModels.Any(); }
        }

        public SecurityPermissionGroup Group { get; set; }

        /// <summary>
        /// Looks up the "All" caption in the WallPermissions section under key 0001, passing "All"
        /// as the default text.
        /// </summary>
        public string AllText => translate.Element(PermissionsSection, AllKey, AllString);

        public IList<SecurityActivityViewModel> GroupActivities
        {
            get => groupActivities;

            set
            {
                // The list is copied but the activity objects are shared, so clearing the flags
                // below also clears them on the caller's items.
                groupActivities = new List<SecurityActivityViewModel>(value);

                foreach (var activity in groupActivities)
                {
                    activity.PermissionGranted = false;
                }
            }
        }

        public ObservableCollection<PermissionViewModel> PermissionViewModels
        {
            get => permissionViewModels;
            set
            {
                // Detaches from the previous items before swapping, so permissions that are no
                // longer shown stop updating this group.
                RemovePropertyChangedHandlers(permissionViewModels);

                // A copy is kept, so later adds or removes on the caller's collection are not seen
                // here; only changes made through this property's collection raise
                // CollectionChanged.
                permissionViewModels = new ObservableCollection<PermissionViewModel>(value);

                permissionViewModels.CollectionChanged += PermissionViewModels_CollectionChanged;

                AddPropertyChangedHandlers(permissionViewModels);

                
                // Both recounts run as soon as the permissions change. Activities that are fully
                // granted in every permission show as ticked right away.
                UpdateAllCheckBox();
                UpdateGroupActivityCheckBoxes();
            }
        }

        public ICommand AllCommand
        {
            get
            {
                // The RelayCommand is created lazily once and reused; its parameter is the
                // checkbox's nullable state, with null treated as unchecked.
                return allCommand ?? (allCommand = new RelayCommand<bool?>(HandleAllCommand, o => true));
            }
        }

        public bool IsAllChecked
        {
            get
            {
                return isAllChecked;
            }

            set
            {
                isAllChecked = value;
                OnPropertyChanged(nameof(IsAllChecked));
            }
        }

        public ICommand AllActivitiesCommand
        {
            get
            {
                return allActivitiesCommand ?? (allActivitiesCommand = new RelayCommand<object>(HandleAllActivitiesCommand, o => true));
            }
        }

        public PermissionViewModel DefaultPermissions
        {
            get => defaultPermissions;
            set
            {
                defaultPermissions = value;

                // Snapshot taken at assignment time; later edits to the live activities do not
                // alter it, which is what lets CanCommitChanges detect them. A null value gives an
                // empty snapshot.
                orginalDefaultPermissionActivities = CreateCopyOfPermissionActivities(defaultPermissions?.AccessPermission.PermissionActivities);
            }
        }

        /// <summary>
        /// Reports dirty as soon as one difference is found. The defaults are compared first, then
        /// each shown permission is compared with the permission of the same Id in the supplied
        /// group. Permissions without a match there are skipped, and a null group is never
        /// committable.
        /// </summary>
        public bool CanCommitChanges(SecurityPermissionGroup currentRolePermissionGroup)
        {
            if (currentRolePermissionGroup == null)
            {
                return false;
            }

            // The snapshot is always a List, so the cast succeeds; the comparison is by position,
            // see DoPermissionActivitiesDiffer.
            if (DoPermissionActivitiesDiffer(orginalDefaultPermissionActivities as IList<SecurityActivity>,
                    currentRolePermissionGroup.DefaultPermissions.PermissionActivities))
            {
                return true;
            }

            // If the default activies was changed or any group permissions then the role may be dirty
            foreach (var viewModel in PermissionViewModels)
            {
                var permission = currentRolePermissionGroup.GroupPermissions.FirstOrDefault(x => x.Id.Equals(viewModel.AccessPermission.Id));

                if (permission == null)
                {
                    continue;
                }

                if (DoPermissionActivitiesDiffer(permission.PermissionActivities, viewModel.AccessPermission.PermissionActivities))
                {
                    return true;
                }
            }

            return false;
        }

        public void ResetPermissions()
        {
            // Clears every default activity first, then HandleAllCommand(false) clears the group
            // checkboxes, "All" and every permission's activities.
            DefaultPermissions?.ResetPermissions();
            HandleAllCommand(false);
        }

        /// <summary>
        /// Copies granted flags from another group by matching permission names. Every permission
        /// with the same name is updated, and permissions without a match keep their values.
        /// DefaultPermissions must be set on both groups.
        /// </summary>
        public void UpdatePermissionGranted(PermissionGroupViewModel newGroupViewModel)
        {
            if (newGroupViewModel == null)
            {
                return;
            }

            foreach (var permissionViewModel in PermissionViewModels)
            {
                foreach (var newPermissionViewModel in newGroupViewModel.PermissionViewModels)
                {
                    if (permissionViewModel.Name != newPermissionViewModel.Name)
                    {
                        continue;
                    }

                    permissionViewModel.UpdatePermissionGranted(newPermissionViewModel);
                }
            }

            if (DefaultPermissions.Name == newGroupViewModel.DefaultPermissions.Name)
            {
                DefaultPermissions.UpdatePermissionGranted(newGroupViewModel.DefaultPermissions);
            }
        }

        /// <summary>
        /// True if any default activity or any activity of any shown permission is granted; the
        /// defaults are checked first.
        /// </summary>
        public bool IsAPermissionSet()
        {
            if (DefaultPermissions.IsAPermissionSet())
            {
                return true;
            }

            return PermissionViewModels.Any(permissionViewModel => permissionViewModel.IsAPermissionSet());
        }

        /// <summary>
        /// A group activity counts as granted only when every permission authorizes it. For
        /// example, with 3 permissions of which 2 authorize it, checkedCount ends at 2 and the flag
        /// is false.
        /// </summary>
        private void UpdateGroupActivityCheckBoxes()
        {
            if (GroupActivities == null)
            {
                return;
            }

            foreach (var activityViewModel in GroupActivities)
            {
                var checkedCount = 0;
                if (PermissionViewModels != null)
                {
                    foreach (var securityViewModel in PermissionViewModels)
                    {
                        if (securityViewModel.IsAuthorizedActivity(activityViewModel.Name.Name))
                        {
                            checkedCount++;
                        }

                        // Assigned on every pass, so the value left after the last pass reflects
                        // all permissions. With no permissions the loop never runs and the flags
                        // keep their earlier values.
                        activityViewModel.PermissionGranted = checkedCount.Equals(PermissionViewModels.Count) && PermissionViewModels.Count > 0;
                    }
                }
            }
        }

        private IEnumerable<SecurityActivity> CreateCopyOfPermissionActivities(IEnumerable<SecurityActivity> activities)
        {
            // Only the activity name and granted flag are copied into new SecurityActivity
            // objects, which is all the comparison needs.
            var list = new List<SecurityActivity>();

            if (activities != null)
            {
                // ReSharper disable once PossibleMultipleEnumeration
                foreach (var activity in activities)
                {
                    var aCopy = new SecurityActivity(activity.ActivityName)
                                 {
                                     PermissionGranted = activity.PermissionGranted
                                 };
                    list.Add(aCopy);
                }
            }

            return list;
        }

        private void UpdateAllCheckBox()
        {
            var count = 0;
            if (GroupActivities != null)
            {
                foreach (var activityViewModel in GroupActivities)
                {
                    if (activityViewModel.PermissionGranted)
                    {
                        count++;
                    }
                }
            }

            // int.Equals receives the boxed nullable count, so a null GroupActivities yields
            // false. An empty list yields 0 == 0, so "All" shows checked. Example: 3 activities
            // with 2 granted gives false.
            IsAllChecked = count.Equals(GroupActivities?.Count);
        }

        private void PermissionViewModels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // OldItems or NewItems is null for some change kinds; the helpers return early on
            // null.
            RemovePropertyChangedHandlers(e.OldItems);
            AddPropertyChangedHandlers(e.NewItems);

            UpdateGroupActivityCheckBoxes();
            UpdateAllCheckBox();
        }

        private void AddPropertyChangedHandlers(System.Collections.IEnumerable viewModels)
        {
            if (viewModels == null)
            {
                return;
            }

            foreach (PermissionViewModel viewModel in viewModels)
            {
                viewModel.AccessPermissionChanged += PermissionViewModels_AccessPermissionPropertyChanged;
            }
        }

        private void RemovePropertyChangedHandlers(System.Collections.IEnumerable viewModels)
        {
            if (viewModels == null)
            {
                return;
            }

            foreach (PermissionViewModel viewModel in viewModels)
            {
                viewModel.AccessPermissionChanged -= PermissionViewModels_AccessPermissionPropertyChanged;
            }
        }

        private void PermissionViewModels_AccessPermissionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the AccessPropertyChangedEventArgs raised by PermissionViewModel carry an
            // activity name, so other argument types are ignored.
            var accessPropertyChangedEventArgs = e as AccessPropertyChangedEventArgs;

            if (accessPropertyChangedEventArgs == null)
            {
                return;
            }

            if (ignoreAccessPermissionPropertyChangedNotifications)
            {
                return;
            }

            // Loop through all the viewmodels and count the hits
            var count = 0;
            // Counts how many permissions now authorize the changed activity; the group checkbox
            // is ticked only if that equals the permission count.
            foreach (var viewModel in permissionViewModels)
            {
                var isHit = viewModel.IsAuthorizedActivity(accessPropertyChangedEventArgs.ActivityName);
                if (isHit)
                {
                    count++;
                }
            }

            // find the matching action - we only want to set the checkbox if all are checked
            var groupAction =
                groupActivities.FirstOrDefault(
                    activity => activity.Name.Name.Equals(accessPropertyChangedEventArgs.ActivityName));
            
            if (groupAction != null)
            {
                groupAction.PermissionGranted = count.Equals(permissionViewModels.Count);
            }

            UpdateAllCheckBox();
        }

        /// <summary>
        /// Compares granted flags position by position and ignores names, so both lists must hold
        /// the same activities in the same order. For example, [true, false] vs [true, true]
        /// differs at index 1 and returns true; lists of different lengths always differ.
        /// </summary>
        private bool DoPermissionActivitiesDiffer(IList<SecurityActivity> activities, IList<SecurityActivity> otherActivities)
        {
            if (activities.Count != otherActivities.Count)
            {
                return true;
            }

            return activities.Where((t, count) => !t.PermissionGranted.Equals(otherActivities[count].PermissionGranted)).Any();
        }

        /// <summary>
        /// The command parameter is the clicked group activity; anything else is ignored. Its
        /// granted flag is copied into the activity of the same name in every permission.
        /// </summary>
        private void HandleAllActivitiesCommand(object dataContext)
        {
            var securityActivity = dataContext as SecurityActivityViewModel;
            if (securityActivity == null)
            {
                return;
            }

            ignoreAccessPermissionPropertyChangedNotifications = true;
            foreach (var permissionViewModel in PermissionViewModels)
            {
                permissionViewModel.UpdateActivity(securityActivity);
            }

            // The flag is reset before recounting. The clicked group activity keeps the value it
            // was passed with, and only "All" is recomputed.
            ignoreAccessPermissionPropertyChangedNotifications = false;
            UpdateAllCheckBox();
        }

        /// <summary>
        /// Applies one value everywhere: group activities, every permission's activities and the
        /// "All" flag. The ignore flag is not set here, so any AccessPermissionChanged raised
        /// during the loop is still processed.
        /// </summary>
        private void HandleAllCommand(bool? isCheckedParam)
        {
            var isChecked = isCheckedParam ?? false;
            foreach (var groupActivity in groupActivities)
            {
                groupActivity.PermissionGranted = isChecked;
            }

            foreach (var permissionViewModel in PermissionViewModels)
            {
                permissionViewModel.UpdateIsAllChecked(isChecked);
            }

            IsAllChecked = isChecked;
        }

    }
}
