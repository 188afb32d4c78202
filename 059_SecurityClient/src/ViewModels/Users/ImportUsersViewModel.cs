/*
 * Loads directory users into a grouped, sorted list for the import flyout, lets the user tick the
 * ones not yet in the database, and hands the ticked ones to the importer. Opening the flyout arms
 * a half-second one-shot timer. Its callback runs the refresh command, which goes through
 * UpdateAsync to ImportUsersAsync. An interlocked flag lets only one load run at a time, and
 * IsBusy is raised and cleared on the UI thread around that load. After a commit, selections are
 * cleared and the same callback reloads the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Core.Infrastructure.Internals;
using Core.Language.Interface.Language;
using Core.Utility;
using Security.Client.Factories;
using Security.Client.Models;

namespace Security.Client.ViewModels.Users
{
    public class ImportUsersViewModel : ViewModelBase, ISecurityViewModel
    {
        private readonly IUserImporter userImporter;
        private readonly ISortedListItemViewModelFactory sortedListItemViewModelFactory;
        private readonly IWpfUiThreadService wpfUiThreadService;
        private SortedList<string, IEnumerable<SortedListItemViewModel>> users;
        private bool isBusy;
        private bool isImportUsersOpen;
        /// <summary>
        /// One-shot timer that delays the reload after the flyout opens; it is disposed and
        /// replaced on each open.
        /// </summary>
        private Timer flyoutOpenDelayTimer;
        /// <summary>
        /// 0 when idle and 1 while ImportUsersAsync runs; it is changed only through Interlocked so
        /// overlapping refresh requests cannot both start a load.
        /// </summary>
        private int importInProgress;

        public ImportUsersViewModel(
            IUserImporter userImporter,
            ISortedListItemViewModelFactory sortedListItemViewModelFactory,
            ITranslate translate,
            IWpfUiThreadService wpfUiThreadService)
        {
            ValueGuard.ThrowIfNull(userImporter, nameof(userImporter));
            ValueGuard.ThrowIfNull(sortedListItemViewModelFactory, nameof(sortedListItemViewModelFactory));
            ValueGuard.ThrowIfNull(translate, nameof(translate));
            ValueGuard.ThrowIfNull(wpfUiThreadService, nameof(wpfUiThreadService));

            this.userImporter = userImporter;
            this.sortedListItemViewModelFactory = sortedListItemViewModelFactory;
            this.wpfUiThreadService = wpfUiThreadService;

            isBusy = false;

            // This comparer applies only to the initial empty list; ImportUsersAsync replaces
            // Users with whatever the factory builds.
            Users = new SortedList<string, IEnumerable<SortedListItemViewModel>>(new StringComparator());

            SelectAllUsersCommand = new RelayCommand<bool?>(SelectAllUsers, CanSelectAllUsers);
            // The command starts the async load without observing its result.
            RefreshUsersCommand = new RelayCommand(async () => await UpdateAsync());
            CommitSelectedUsersCommand = new RelayCommand(CommitSelectedUsers, CanCommitSelectedUsers);
        }

        /// <summary>
        /// Raised with false whenever IsImportUsersOpen is set to false, even if it was already
        /// false.
        /// </summary>
        public EventHandler<bool> ClosingFlyout { get; set; }

        public SortedList<string, IEnumerable<SortedListItemViewModel>> Users
        {
            get => users;
            private set
            {
                users = value;
                OnPropertyChanged(nameof(Users));
            }
        }

        public bool IsImportUsersOpen
        {
            get => isImportUsersOpen;
            set
            {
                isImportUsersOpen = value;
                // Setting true starts the delayed reload rather than loading at once; the property
                // change is raised after either branch.
                if (value)
                {
                    ImportUserFlyout_OnContextMenuOpening();
                }
                else
                {
                    ClosingFlyout?.Invoke(this, false);
                }
                OnPropertyChanged(nameof(IsImportUsersOpen));
            }
        }
        public ICommand SelectAllUsersCommand { get; private set; }

        public ICommand RefreshUsersCommand { get; private set; }

        public ICommand CommitSelectedUsersCommand { get; private set; }

        public string DisplayName { get; }
        public bool IsBusy

        {
            get => isBusy;
            set
            {
                isBusy = value;
                OnPropertyChanged(nameof(IsBusy));
            }
        }

        public async Task<ISecurityViewModel> UpdateAsync()
        {
            await ImportUsersAsync();
            return this;
        }

        public void ImportUserFlyout_OnContextMenuOpening()
        {
            const int delayMilliseconds = 500;
            // Replacing the timer restarts the countdown, so repeated opens within 500 ms push the
            // reload to 500 ms after the last open.
            flyoutOpenDelayTimer?.Dispose();
            // A due time of 500 ms and a period of 0 make it fire once, on a thread-pool thread
            // rather than the UI thread.
            flyoutOpenDelayTimer = new Timer(FlyoutOpenDelayCallback, null, delayMilliseconds, 0);
        }

        private bool CanSelectAllUsers(bool? isSelected)
        {
            // Enabled when at least one group key exists; the argument is not used.
            return Users.Count > 0;
        }

        private void SelectAllUsers(bool? isSelected)
        {
            foreach (var sortedPair in Users)
            {
                // Only users not already in the database are changed, and existing ones keep their
                // IsSelected value; a null argument, as from an indeterminate check box, clears
                // the selection.
                foreach (var user in sortedPair.Value.Where(x => !x.ExistsInDatabase))
                {
                    user.IsSelected = isSelected ?? false;
                }
            }
        }

        private async Task<bool> ImportUsersAsync()
        {
            // Moves the flag from 0 to 1; if it was already 1, another load is running and this
            // call returns false without doing anything.
            if (Interlocked.CompareExchange(ref importInProgress, 1, 0) != 0)
            {
                return false;
            }
            try
            {
                wpfUiThreadService.RunOnUiThread(StartImportingBusyFlag);
                // This local shadows the Users property, which is why the assignment below goes
                // through this.Users.
                var Users = await userImporter.GetAllLdapUsers(); //User is IEnum<LdapUSer>
        
                // The property setter raises change notification for Users, and each item is given
                // a command bound to ToggleCommand.
                this.Users = sortedListItemViewModelFactory.CreateGroupedListFrom(Users, new RelayCommand(ToggleCommand)); //sorted view model
                return true;
            }
            catch (Exception)
            {
                // Any exception from the importer or the factory yields false and leaves the
                // previous Users in place.
                return false;
            }
            finally
            {
                // Runs on success and failure alike, so IsBusy is cleared and the flag returns to
                // 0 for the next load.
                wpfUiThreadService.RunOnUiThread(StopImportingBusyFalg);
                Interlocked.Exchange(ref importInProgress, 0);
            }
        }

        private void CommitSelectedUsers()
        {
            var selectedUsers = SelectedUsers(Users);
            userImporter.ImportUsers(selectedUsers);

            // Clears every selection, including users already in the database, before the reload.
            foreach (var sortedPair in Users)
            {
                foreach (var user in sortedPair.Value)
                {
                    user.IsSelected = false;
                }
            }
            // Reuses the timer callback with a dummy state, which reloads at once unless a load is
            // marked busy.
            FlyoutOpenDelayCallback(true);
        }

        private bool CanCommitSelectedUsers()
        {
            return SelectedUsers(Users).Any();
        }

        /// <summary>
        /// Flattens all groups and keeps the items with IsSelected set; the result is a deferred
        /// query, so IsSelected is read when it is enumerated, not when this method returns.
        /// </summary>
        private IEnumerable<SortedListItemViewModel> SelectedUsers(SortedList<string, IEnumerable<SortedListItemViewModel>> sortedList)
        {
            return from user in sortedList.Values.Cast<IEnumerable<SortedListItemViewModel>>()
                   .SelectMany(userViewModelList => userViewModelList.Cast<SortedListItemViewModel>()
                   ,(userViewModelList, userViewModel) => new {userViewModelList, userViewModel}
                   )
                   where user.userViewModel.IsSelected
                   select user.userViewModel;
        }

        private void StartImportingBusyFlag()
        {
            IsBusy = true;
        }

        private void StopImportingBusyFalg()
        {
            IsBusy = false;  
        }
        private void FlyoutOpenDelayCallback(object state)
        {
            // Skips the reload while a load is marked busy; the interlocked flag in
            // ImportUsersAsync also rejects overlapping loads.
            if (isBusy)
            {
                return;
            }
            RefreshUsersCommand.Execute(new object());
        }
        private void ToggleCommand()
        {
            
        }
        /// <summary>
        /// Ordinal and case-insensitive: "adams" and "Adams" compare equal, and "adams" sorts
        /// before "Baker".
        /// </summary>
        private class StringComparator : IComparer<string>
        {
            public int Compare(string x, string y)
            {
                return string.Compare(x, y, StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
