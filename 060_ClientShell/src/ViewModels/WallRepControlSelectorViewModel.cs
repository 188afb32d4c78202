/*
 * Switches a wall's view between the wall representation, a cropping splash screen and the
 * cropping editor. Once Initialise has run, an OpenCroppingUiMessage for the wall starts a
 * snapshot request for the source, or for its parent source if it has one. The hub's
 * SnapshotComplete event then decides which view is shown. A completion can arrive before
 * GetSourceSnapshotAsync returns the request id, so completions received while no id is active are
 * buffered under a lock and matched once the id is known. A snapshot error shows the splash screen
 * with that error. A good snapshot replaces any existing cropping context with a new one on the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Client.Cropping.Models;
using Client.Cropping.ViewModels;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.ServiceReference.EventArgsModels;
using Client.Shell.Enums;
using Client.WallController;
using Client.WallController.Messages;
using Core.Infrastructure.Internals;
using GalaSoft.MvvmLight.Messaging;

namespace Client.Shell.ViewModels
{
    public class WallRepControlSelectorViewModel : ViewModelBase, IWallRepControlSelectorViewModel
    {
        private readonly Func<ICroppingContext> croppingContextFunc;
        private readonly Func<ICroppingSplashViewModel> splashFunc;
        private readonly IWpfUiThreadService wpfUiThreadService;

        private ActiveWallViewControlType wallViewControlType;
        private ICroppingContext croppingContext;

        private IWall wall;
        private ICroppingSplashViewModel croppingSplashViewModel;
        /// <summary>
        /// Guid.Empty means no request id is known yet. While it is empty, every incoming
        /// SnapshotComplete event is buffered instead of being handled.
        /// </summary>
        private Guid activeSnapshotRequestGuid;
        private OpenCroppingUiMessage currentOpenCroppingUiMessage;
        private readonly object snapshotLock = new object();
        /// <summary>
        /// Completions that arrived before the request id was known; they are cleared both before a
        /// request and after the id is matched.
        /// </summary>
        private readonly List<SnapshotCompleteEventArgs> earlySnapshotCompleteEvents = new List<SnapshotCompleteEventArgs>();

        public WallRepControlSelectorViewModel(Func<ICroppingContext> croppingContextFunc,
                                               Func<ICroppingSplashViewModel> splashFunc,
                                               IWpfUiThreadService wpfUiThreadService)
        {
            this.croppingContextFunc = croppingContextFunc;
            this.splashFunc = splashFunc;
            this.wpfUiThreadService = wpfUiThreadService;

            activeSnapshotRequestGuid = Guid.Empty;
        }

        public bool IsWallRepActive => wallViewControlType == ActiveWallViewControlType.WallRep;

        public bool IsCroppingEditControlActive => wallViewControlType == ActiveWallViewControlType.CroppingEditControl;

        public bool IsCroppingSplashControlActive => wallViewControlType == ActiveWallViewControlType.CroppingSplashScreen;

        public IMainCropViewModel MainCropViewModel => croppingContext?.MainCropViewModel;

        public ICroppingStatusViewModel CropStatusBarViewModel => croppingContext?.StatusBarViewModel;

        public ICroppingSplashViewModel CroppingSplashViewModel
        {
            get => croppingSplashViewModel;
            private set
            {
                croppingSplashViewModel = value;
                OnPropertyChanged(nameof(CroppingSplashViewModel));
            }
        }

        /// <summary>
        /// The wall is used as the messenger token, so only cropping messages sent for this wall
        /// reach this view model. WallClosing removes every registration this view model holds.
        /// </summary>
        public void Initialise(IWall wall)
        {
            this.wall = wall;

            wall.WallClosing += WallOnWallClosing;

            Messenger.Default.Register<OpenCroppingUiMessage>(this, wall, async m => await OpenCroppingUi(m));

            SetActiveWallViewControlType(ActiveWallViewControlType.WallRep);
        }

        private void WallOnWallClosing(object sender, EventArgs e)
        {
            Messenger.Default.Unregister(this);
        }

        /// <summary>
        /// All three flags are raised because changing the type can switch any of them.
        /// </summary>
        private void SetActiveWallViewControlType(ActiveWallViewControlType type)
        {
            wallViewControlType = type;
            OnPropertyChanged(nameof(IsCroppingEditControlActive));
            OnPropertyChanged(nameof(IsWallRepActive));
            OnPropertyChanged(nameof(IsCroppingSplashControlActive));
        }

        private async Task OpenCroppingUi(OpenCroppingUiMessage croppingMessage)
        {
            if (croppingMessage == null)
            {
                return;
            }

            CroppingSplashViewModel = splashFunc();
            CroppingSplashViewModel.Initialise(new RelayCommand(CloseCropping));

            // Only Component sources show the splash screen straight away. For other sources the
            // current view stays in place until the snapshot result arrives.
            if (croppingMessage.Source.SourceDefinitionType == Client.Domain.Enums.SourceDefinitionType.Component)
            {
                SetActiveWallViewControlType(ActiveWallViewControlType.CroppingSplashScreen);
            }

            var sourceDefinitionId = croppingMessage.Source.ParentSource?.SourceDefinitionId ?? croppingMessage.Source.SourceDefinitionId;

            currentOpenCroppingUiMessage = croppingMessage;

            // The id and the buffer are reset before subscribing, so events from an earlier
            // request are buffered rather than matched against a stale id.
            lock (snapshotLock)
            {
                activeSnapshotRequestGuid = Guid.Empty;
                earlySnapshotCompleteEvents.Clear();
            }
            // Removing the handler before adding it keeps a single subscription when cropping is
            // opened several times.
            wall.Connection.ServiceInstance.WallServerSignalRHubService.SnapshotComplete -= OnSnapshotComplete;
            wall.Connection.ServiceInstance.WallServerSignalRHubService.SnapshotComplete += OnSnapshotComplete;

            var newActiveSnapshotRequestGuid = await wall.Connection.ServiceInstance.GetSourceSnapshotAsync(sourceDefinitionId);
            SnapshotCompleteEventArgs earlyEvent;
            lock (snapshotLock)
            {
                activeSnapshotRequestGuid = newActiveSnapshotRequestGuid;
                // Only a buffered event whose request id matches the new id is kept; any others
                // belonged to earlier requests and are discarded.
                earlyEvent = earlySnapshotCompleteEvents.Find(x => x.CroppingSnapshotModel.SnapshotRequestId == newActiveSnapshotRequestGuid);
                earlySnapshotCompleteEvents.Clear();
            }
            if (earlyEvent != null)
            {
                // Replays the early completion now that activeSnapshotRequestGuid holds its id, so
                // it passes the checks in OnSnapshotComplete.
                OnSnapshotComplete(this, earlyEvent);
            }
        }

        /// <summary>
        /// Events that arrive while no id is known are buffered under the lock. Events whose id
        /// differs from the active request are ignored. A matching event is handled on the UI
        /// thread, where the handler unsubscribes and clears the id, so only one completion is
        /// processed for each request.
        /// </summary>
        private void OnSnapshotComplete(object sender, SnapshotCompleteEventArgs e)
        {
            lock (snapshotLock)
            {
                if (activeSnapshotRequestGuid == Guid.Empty)
                {
                    earlySnapshotCompleteEvents.Add(e);
                    return;
                }
            }
            if (activeSnapshotRequestGuid != e.CroppingSnapshotModel.SnapshotRequestId)
            {
                return;
            }

            wpfUiThreadService.RunOnUiThreadBlockingClient(() =>
            {
                wall.Connection.ServiceInstance.WallServerSignalRHubService.SnapshotComplete -= OnSnapshotComplete;

                activeSnapshotRequestGuid = Guid.Empty;
                var croppingSnapshotModel = e.CroppingSnapshotModel;
                // A snapshot that reports an error leaves the cropping editor closed and shows the
                // splash screen with the error, for any source type.
                if (croppingSnapshotModel != null && croppingSnapshotModel.SourceSnapshotError != Domain.Enums.SourceSnapshotError.None)
                {
                    CroppingSplashViewModel.CurrentSourceSnapshotError = croppingSnapshotModel.SourceSnapshotError;
                    SetActiveWallViewControlType(ActiveWallViewControlType.CroppingSplashScreen);
                    return;
                }

                if (croppingSnapshotModel == null)
                {
                    return;
                }

                // Any previous cropping context is closed before a new one is created for this
                // snapshot.
                croppingContext?.CloseCommand.Execute(null);

                SetActiveWallViewControlType(ActiveWallViewControlType.CroppingEditControl);

                croppingContext = croppingContextFunc();
                // The message saved when the request started supplies the source and operation
                // type for the new context.
                croppingContext.Initialise(croppingSnapshotModel, currentOpenCroppingUiMessage.Source, currentOpenCroppingUiMessage.OperationType, wall, new RelayCommand(CloseCropping));

                OnPropertyChanged(nameof(MainCropViewModel));
                OnPropertyChanged(nameof(CropStatusBarViewModel));
            });
        }

        /// <summary>
        /// ServiceInstance is checked for null before unsubscribing. Clearing the id stops a late
        /// completion from being matched.
        /// </summary>
        private void CloseCropping()
        {
            var hubService = wall.Connection.ServiceInstance?.WallServerSignalRHubService;
            if (hubService != null)
            {
                hubService.SnapshotComplete -= OnSnapshotComplete;
            }
            activeSnapshotRequestGuid = Guid.Empty;
            SetActiveWallViewControlType(ActiveWallViewControlType.WallRep);
        }
    }
}
