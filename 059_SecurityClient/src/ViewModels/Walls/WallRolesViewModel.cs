/*
 * Shows which roles are assigned to which walls and lets the user commit, clear or reload those
 * assignments. Construction and RefreshCommand load servers and roles in the background and push
 * the resulting grid view model back through Progress callbacks, which clear IsBusy. UpdateAsync
 * does the same load as an awaitable task. CommitChanges sends only the changed cells to the model
 * and then reloads. While no grid is loaded, both CanExecute checks return false.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Core.Language.Interface.Language;
using Core.Utility;
using SecurityInfrastructure.Entities;
using Security.Client.Factories;
using Security.Client.Models;
using Security.Client.ViewModels.Users;

namespace Security.Client.ViewModels.Walls
{
    public class WallRolesViewModel : ViewModelBase, ISecurityViewModel
    {
        private static readonly string RoleAdminString = @"RoleAdministration";
        private static readonly string WallKey = @"0014";
        private static readonly string WallDefault = @"Walls";
        private readonly IWallRolesModel wallRolesModel;
        private readonly IWallRoleAssignmentViewModelFactory wallRoleAssignmentViewModelFactory;
        private WallRoleAssignmentViewModel wallRoleAssignment;
        private bool isBusy;

        public WallRolesViewModel(IWallRolesModel wallRolesModel,
            IWallRoleAssignmentViewModelFactory wallRoleAssignmentViewModelFactory, ITranslate translate)
        {
            this.wallRolesModel = wallRolesModel;
            this.wallRoleAssignmentViewModelFactory = wallRoleAssignmentViewModelFactory;

            DisplayName = translate.Element(RoleAdminString, WallKey, WallDefault);

            // Starts a background load before the commands exist. The grid arrives later through
            // UpdateViewModel.
            BuildWallRoleAssignmentViewModel();

            CommitChangesCommand = new RelayCommand(CommitChanges, HasAnythingChanged);
            UnselectAllCommand = new RelayCommand(RemoveAllRolesFromWalls, AreAnyRolesAssigned);
            RefreshCommand = new RelayCommand(BuildWallRoleAssignmentViewModel);
        }

        public string DisplayName { get; }

        public bool IsBusy
        {
            get
            {
                return isBusy;
            }
            set
            {
                isBusy = value;
                OnPropertyChanged();
            }
        }

        public WallRoleAssignmentViewModel WallRoleAssignment
        {
            get { return this.wallRoleAssignment; }
            set
            {
                this.wallRoleAssignment = value;
                OnPropertyChanged();
            }
        }

        public RelayCommand CommitChangesCommand { get; private set; }

        public ICommand UnselectAllCommand { get; private set; }

        public ICommand RefreshCommand { get; private set; }

        /// <summary>
        /// UpdateViewModel runs in the finally block even on failure, which clears
        /// WallRoleAssignment and IsBusy before the exception reaches the awaiting caller.
        /// </summary>
        public async Task<ISecurityViewModel> UpdateAsync()
        {
            IsBusy = true;
            WallRoleAssignmentViewModel wallRoleAssignmentViewModel = null;
            try
            {
                wallRoleAssignmentViewModel = await CreateWallRoleAssignmentAsync();
            }
            finally
            {
                UpdateViewModel(wallRoleAssignmentViewModel);
            }

            return this;
        }

        private async Task<WallRoleAssignmentViewModel> CreateWallRoleAssignmentAsync()
        {
            // Both requests start before either is awaited, so they run at the same time. WhenAll
            // rethrows a failure, and Result is read only after both tasks have finished.
            var getServersTask = this.wallRolesModel.GetServersAsync();
            var getRolesTask = this.wallRolesModel.GetRolesAsync();

            await Task.WhenAll(getServersTask, getRolesTask);

            return this.wallRoleAssignmentViewModelFactory.Create(getServersTask.Result, getRolesTask.Result);
        }

        private void RemoveAllRolesFromWalls()
        {
            // Checks CanExecute again so that a direct Execute with no roles assigned throws
            // instead of doing nothing.
            if (!UnselectAllCommand.CanExecute(null))
            {
                throw new InvalidOperationException();
            }

            WallRoleAssignment.RemoveAllAssignedRoles();
        }

        private bool AreAnyRolesAssigned()
        {
            return WallRoleAssignment?.AreAnyRolesAssigned ?? false;
        }

        /// <summary>
        /// Returns at once without waiting for the load. The Progress objects are created on the
        /// calling thread and so capture its synchronization context, and their callbacks run back
        /// in that context. On failure the exception is reported, and null is still reported
        /// through progress, so the grid is cleared and IsBusy is reset.
        /// </summary>
        private void BuildWallRoleAssignmentViewModel()
        {
            IsBusy = true;

            var progress = new Progress<WallRoleAssignmentViewModel>(UpdateViewModel);
            var failure = new Progress<Exception>(ShowLoadError);
            // The Task returned by StartNew is not kept or awaited.
            Task.Factory.StartNew(async () =>
            {
                WallRoleAssignmentViewModel wallRoleAssignmentViewModel = null;
                try
                {
                    wallRoleAssignmentViewModel = await CreateWallRoleAssignmentAsync();
                }
                catch (Exception exception)
                {
                    ((IProgress<Exception>)failure).Report(exception);
                }
                finally
                {
                    ((IProgress<WallRoleAssignmentViewModel>)progress).Report(wallRoleAssignmentViewModel);
                }
            });
        }

        private void UpdateViewModel(WallRoleAssignmentViewModel viewModel)
        {
            WallRoleAssignment = viewModel;
            IsBusy = false;
        }

        private void ShowLoadError(Exception exception)
        {
            MessageBox.Show(exception.Message, DisplayName, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        /// <summary>
        /// Returns early when nothing has changed. A failed update returns before the reload, so
        /// the edited cells keep their HasChanged state.
        /// </summary>
        private async void CommitChanges()
        {
            var changedCells = WallRoleAssignment.GetAllChangedCells().ToList();
            if (!changedCells.Any())
            {
                return;
            }

            try
            {
                await this.wallRolesModel.UpdateRolesAsync(changedCells);
            }
            catch (Exception)
            {
                // Keep the pending changes so the commit can be retried.
                return;
            }

            // A successful update reloads the grid from the model, which rebuilds every cell with
            // its new original value.
            BuildWallRoleAssignmentViewModel();

            // Tells bindings to query HasAnythingChanged again, so the commit button's enabled
            // state reflects the new state.
            CommitChangesCommand.RaiseCanExecuteChangedEvent();
        }

        private bool HasAnythingChanged()
        {
            // False when no grid is loaded, for example during a load or after a failed one.
            return this.wallRoleAssignment?.GetAllChangedCells()?.Any() ?? false;
        }
    }
}
