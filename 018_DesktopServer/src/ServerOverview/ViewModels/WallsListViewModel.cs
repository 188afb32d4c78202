/*
 * Mirrors the wall repository's live collection as a sorted list of wall view models and exposes
 * running, stopped and total counts for the overview. Repository change events create or drop view
 * models, but the list itself is changed only through the application dispatcher, so those edits
 * run on the UI thread. View models come only from Add notifications, and walls already in the
 * repository when the constructor runs are not enumerated.
 */
namespace DesktopServer.ServerOverview.ViewModels
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows.Data;
    using DesktopServer.Comparers;
    using DesktopServer.Core.Interface.Services;
    using DesktopServer.Domain.Models;
    using GalaSoft.MvvmLight;
    using Shared.Data.Enums;

    internal sealed class WallsListViewModel : ViewModelBase, IWallsListViewModel
    {
        private readonly Func<IWallViewModel> wallViewModelFunc;
        private readonly ObservableCollection<IWallViewModel> wallViewModels;
        
        public WallsListViewModel(IWallRepository wallRepository, Func<IWallViewModel> wallViewModelFunc)
        {
            this.wallViewModelFunc = wallViewModelFunc;

            ((INotifyCollectionChanged)wallRepository.Walls).CollectionChanged += OnCollectionChanged;

            wallViewModels = new ObservableCollection<IWallViewModel>();

            // The default view of an ObservableCollection is a ListCollectionView, which is what
            // lets CustomSort be set here.
            WallViewModels = CollectionViewSource.GetDefaultView(wallViewModels);
            ((ListCollectionView)WallViewModels).CustomSort = new SortWallsWithBlueprintFirstComparer();
        }

        public ICollectionView WallViewModels { get; }

        public int RunningWallCount => wallViewModels.Count(w => w.WallOperationalState == WallOperationalState.Running);

        public int StoppedWallCount => wallViewModels.Count(w => w.WallOperationalState == WallOperationalState.Stopped);

        public int TotalWallCount => wallViewModels.Count;

        /// <summary>
        /// Only Add and Remove are handled. The count notifications are queued with BeginInvoke
        /// after the queued list edits, so at the same dispatcher priority they run afterwards and
        /// read the updated counts.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var wall in e.NewItems.Cast<IWall>())
                        AddViewModelForWall(wall);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (var wall in e.OldItems.Cast<IWall>())
                        RemoveViewModelForWall(wall);
                    break;
            }

            System.Windows.Application.Current.Dispatcher.BeginInvoke((Action)(() =>
            {
                RaisePropertyChanged(nameof(RunningWallCount));
                RaisePropertyChanged(nameof(StoppedWallCount));
                RaisePropertyChanged(nameof(TotalWallCount));
            }));
        }

        private void AddViewModelForWall(IWall wall)
        {
            // Each wall gets a fresh view model from the factory. It is initialised and subscribed
            // at once, but joins the list only when the dispatcher runs the add.
            var wallViewModel = wallViewModelFunc.Invoke();

            wallViewModel.Initialise(wall);
            wallViewModel.WallOperationalStateChanged += WallViewModelOnWallOperationalStateChanged;

            System.Windows.Application.Current.Dispatcher.BeginInvoke((Action)(() => { wallViewModels.Add(wallViewModel); }));
        }

        private void WallViewModelOnWallOperationalStateChanged(object sender, EventArgs e)
        {
            RaisePropertyChanged(nameof(RunningWallCount));
            RaisePropertyChanged(nameof(StoppedWallCount));
        }

        private void RemoveViewModelForWall(IWall wall)
        {
            System.Windows.Application.Current.Dispatcher.BeginInvoke((Action) (() =>
            {
                // Matching is by reference to the wall instance. If no view model matches, a
                // debugger break is requested and nothing is removed.
                var viewModel = wallViewModels.FirstOrDefault(w => w.Wall == wall);

                if (viewModel == null)
                {
                    Debugger.Break();
                    return;
                }

                viewModel.WallOperationalStateChanged -= WallViewModelOnWallOperationalStateChanged;

                wallViewModels.Remove(viewModel);
            }));
        }
    }
}
