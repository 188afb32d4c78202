/*
 * Wraps one SecurityPermission, turning each of its activities into a SecurityActivityViewModel
 * and keeping an IsAllChecked flag for them. Item-level property changes are caught by handlers
 * attached whenever the activity collection changes. Each change recomputes IsAllChecked and is
 * then raised again as AccessPermissionChanged, carrying the activity name and granted flag, which
 * the owning group view model listens to. The group also drives these activities directly through
 * UpdateActivity, UpdateIsAllChecked and UpdatePermissionGranted.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Core.Language.Interface.Language;
using Core.Utility;
using SecurityInfrastructure.Entities;

namespace Security.Client.ViewModels
{
    public class PermissionViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised with AccessPropertyChangedEventArgs after any property change on a contained
        /// activity, so listeners learn which activity moved.
        /// </summary>
        public event PropertyChangedEventHandler AccessPermissionChanged;

        public static string PermissionChanged => "PermissionViewActivityPermissionChanged";
        public string Name { get; set; }

        private ICommand allCommand;
        private SecurityPermission accessPermission;
        private bool isAllChecked;
        private ObservableCollection<SecurityActivityViewModel> activityViewModels;
        private ITranslate translate;

        public PermissionViewModel(ITranslate translate)
        {
            translate.ThrowIfNull(nameof(translate));
            this.translate = translate;
            activityViewModels = new ObservableCollection<SecurityActivityViewModel>();
            // The initial collection is subscribed here, so activities added before
            // AccessPermission is set are tracked too.
            activityViewModels.CollectionChanged += ActivityViewModels_CollectionChanged;
            Name = string.Empty;
        }

        public SecurityPermission AccessPermission
        {
            get { return accessPermission; }
            // The value must not be null, since its PermissionActivities are enumerated at once. A
            // new collection is built and filled with Add calls, so each added item gets its
            // handler through ActivityViewModels_CollectionChanged and IsAllChecked is recomputed.
            set
            {
                accessPermission = value;

                ActivityViewModels = new ObservableCollection<SecurityActivityViewModel>();

                foreach (var activity in accessPermission.PermissionActivities)
                {
                    var viewModel = new SecurityActivityViewModel(activity, translate);
                    ActivityViewModels.Add(viewModel);
                }
            }
        }

        public ObservableCollection<SecurityActivityViewModel> ActivityViewModels
        {
            get { return activityViewModels; }
            set
            {
                // Copies the given items into a new collection, attaching handlers to the items
                // already present and to the collection for later adds or removes.
                activityViewModels = new ObservableCollection<SecurityActivityViewModel>(value);
                AddActivtyViewModelPropertyChangedHandlers(activityViewModels);
                activityViewModels.CollectionChanged += ActivityViewModels_CollectionChanged;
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

        public ICommand AllCommand
        {
            get
            {
                // Created lazily once; a null checkbox state is treated as unchecked.
                return allCommand ?? (allCommand = new RelayCommand<bool?>(HandleAllCommand, o => true));
            }
        }

        public bool IsAuthorizedActivity(string activityName)
        {
            // Throws for a null, empty or whitespace name. Otherwise it returns true only if an
            // activity with that exact name is granted.
            activityName.ThrowIfNullEmptyOrWhitespace(nameof(activityName));

            if (ActivityViewModels.Any(activity => activity.Name.Name.Equals(activityName) && activity.PermissionGranted))
            {
                return true;
            }

            return false;
        }

        public void UpdateActivity(SecurityActivityViewModel selectedActivity)
        {
            selectedActivity.ThrowIfNull(nameof(selectedActivity));
            // Matches on the Name objects themselves rather than their Name strings, so the match
            // follows that type's equality. An activity that is not present is ignored.
            var activity =
                ActivityViewModels.FirstOrDefault(
                    a => a.Name.Equals(selectedActivity.Name));

            if (activity == null)
            {
                return;
            }

            activity.PermissionGranted = selectedActivity.PermissionGranted;
        }

        /// <summary>
        /// Sets the flag first and then each activity. Any change notification from the activities
        /// then recomputes IsAllChecked from the actual counts.
        /// </summary>
        public void UpdateIsAllChecked(bool isChecked)
        {
            IsAllChecked = isChecked;
            foreach (var activityViewModel in ActivityViewModels)
            {
                activityViewModel.PermissionGranted = isChecked;
            }
        }

        public void ResetPermissions()
        {
            HandleAllCommand(false);
        }

        /// <summary>
        /// Copies granted flags from another permission by matching activity name strings.
        /// Activities without a counterpart keep their values, and a null argument does nothing.
        /// </summary>
        public void UpdatePermissionGranted(PermissionViewModel newPermissionViewModel)
        {
            if (newPermissionViewModel == null)
            {
                return;
            }

            foreach (var activityViewModel in ActivityViewModels)
            {
                foreach (var newActivityViewModel in newPermissionViewModel.ActivityViewModels)
                {
                    if (activityViewModel.Name.Name != newActivityViewModel.Name.Name)
                    {
                        continue;
                    }

                    activityViewModel.PermissionGranted = newActivityViewModel.PermissionGranted;
                }
            }
        }

        public bool IsAPermissionSet()
        {
            return ActivityViewModels.Any(activityViewModel => activityViewModel.PermissionGranted);
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// AccessPropertyChangedEventArgs is built from the property name, the granted flag and the
        /// activity name. The caller below passes its own method name as the property name.
        /// </summary>
        protected virtual void OnAccessPermissionPropertyChanged(string activityName, bool permissionGranted, [CallerMemberName] string propertyName = "SecurityActivity")
        {
            var eventArgs = new AccessPropertyChangedEventArgs(propertyName, permissionGranted, activityName);
            AccessPermissionChanged?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// Any property change on an activity, not only the granted flag, triggers a recount and a
        /// relay. The recount runs before the relay, so listeners see an up-to-date IsAllChecked.
        /// </summary>
        private void ActivityViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateIsAllChecked();

            var viewModel = sender as SecurityActivityViewModel;
            if (viewModel == null)
            {
                return;
            }

            OnAccessPermissionPropertyChanged(viewModel.Name.Name, viewModel.PermissionGranted, nameof(ActivityViewModel_PropertyChanged));
        }

        private void ActivityViewModels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RemoveActivtyViewModelPropertyChangedHandlers(e.OldItems);
            AddActivtyViewModelPropertyChangedHandlers(e.NewItems);

            UpdateIsAllChecked();
        }

        /// <summary>
        /// An empty collection counts as all checked, since 0 == 0. Example: 4 activities with 3
        /// granted gives false.
        /// </summary>
        private void UpdateIsAllChecked()
        {
            var count = 0;
            foreach (var activityViewModel in activityViewModels)
            {
                if (activityViewModel.PermissionGranted)
                {
                    count++;
                }
            }

            IsAllChecked = count == activityViewModels.Count;
        }

        private void RemoveActivtyViewModelPropertyChangedHandlers(System.Collections.IEnumerable viewModels)
        {
            if (viewModels == null)
            {
                return;
            }

            foreach (SecurityActivityViewModel viewModel in viewModels)
            {
                viewModel.PropertyChanged -= ActivityViewModel_PropertyChanged;
            }
        }

        private void AddActivtyViewModelPropertyChangedHandlers(System.Collections.IEnumerable viewModels)
        {
            if (viewModels == null)
            {
                return;
            }

            foreach (SecurityActivityViewModel viewModel in viewModels)
            {
                viewModel.PropertyChanged += ActivityViewModel_PropertyChanged;
            }
        }

        /// <summary>
        /// Only the activities are set here; IsAllChecked follows through their change
        /// notifications rather than being assigned directly.
        /// </summary>
        private void HandleAllCommand(bool? isCheckedParam)
        {
            var isChecked = isCheckedParam ?? false;

            foreach (var viewModel in ActivityViewModels)
            {
                viewModel.PermissionGranted = isChecked;
            }
        }
    }
}
