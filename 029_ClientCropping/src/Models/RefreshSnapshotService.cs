/*
 * Requests a fresh snapshot of a source from the wall server and applies the result to the
 * cropping context when the matching SnapshotComplete event arrives over the hub. Initialise must
 * supply the wall, the context and the close command first. UpdateSnapshotAsync records the
 * request id the server returns. Completion events that arrive before that id is known are
 * buffered under snapshotLock and replayed once it is; events for other ids are dropped. The
 * handler unsubscribes itself and updates the splash screen and messages on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Client.Cropping.ViewModels;
using Client.Domain.Enums;
using Client.Domain.Models;
using Client.Domain.Sources.Interfaces;
using Client.ServiceReference;
using Client.ServiceReference.EventArgsModels;
using Client.WallController;
using Core.Infrastructure.Internals;
using Core.Language.Interface.Language;
using ICommand = System.Windows.Input.ICommand;

namespace Client.Cropping.Models
{
    public class RefreshSnapshotService : IRefreshSnapshotService
    {
        private readonly ITranslate translate;
        private readonly IWpfUiThreadService wpfUiThreadService;

        private ICommand closeCommand;
        private ICroppingContext croppingContext;
        private IWall wall;
        
        private System.Threading.CancellationToken controlClosedToken;

        /// <summary>
        /// Id of the request being awaited. Guid.Empty means no id is known yet, and incoming
        /// events are then buffered rather than dropped.
        /// </summary>
        private Guid activeSnapshotRequestGuid;

        private readonly object snapshotLock = new object();
        /// <summary>
        /// Events that arrived before the request id was recorded. The buffer is cleared at each
        /// new request.
        /// </summary>
        private readonly List<SnapshotCompleteEventArgs> earlySnapshotCompleteEvents = new List<SnapshotCompleteEventArgs>();

        public RefreshSnapshotService(ICroppingSplashViewModel croppingSplashViewModel, ITranslate translate, IWpfUiThreadService wpfUiThreadService)
        {
            this.translate = translate;
            this.wpfUiThreadService = wpfUiThreadService;
            CroppingSplashViewModel = croppingSplashViewModel;
            activeSnapshotRequestGuid = Guid.Empty;
        }

        public ICroppingSplashViewModel CroppingSplashViewModel { get; }

        public void Initialise(ICommand closeCommand, ICroppingContext croppingContext, IWall wall)
        {
            this.closeCommand = closeCommand;
            this.croppingContext = croppingContext;
            this.wall = wall;
            CroppingSplashViewModel.Initialise(closeCommand);
        }

        /// <summary>
        /// For software video sources the splash screen is shown while waiting. A crop source is
        /// requested by its parent's id.
        /// </summary>
        public async Task UpdateSnapshotAsync(ISourceDefinition sourceDefinition, CancellationToken cancellationToken)
        {
            if (sourceDefinition.SourceDefinitionType == SourceDefinitionType.SoftwareVideo)
            {
                CroppingSplashViewModel.Initialise(closeCommand);
                croppingContext.DisplaySplashScreen = true;
            }

            var sourceGuid = sourceDefinition.ParentSource?.SourceDefinitionId ?? sourceDefinition.SourceDefinitionId;
            // The id returned by this first request is not used. Each return on cancellation
            // leaves the handler subscription and buffer as they were.
            await wall.Connection.ServiceInstance.GetSourceSnapshotAsync(sourceGuid);
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            // Stored so the handler can ignore events once the control has closed.
            controlClosedToken = cancellationToken;
            lock (snapshotLock)
            {
                activeSnapshotRequestGuid = Guid.Empty;
                earlySnapshotCompleteEvents.Clear();
            }
            var hubService = wall.Connection.ServiceInstance.WallServerSignalRHubService;
            // Removing before adding keeps a single subscription across repeated calls. The token
            // registration removes it when the control closes.
            hubService.SnapshotComplete -= OnSnapshotComplete;
            hubService.SnapshotComplete += OnSnapshotComplete;
            cancellationToken.Register(() => hubService.SnapshotComplete -= OnSnapshotComplete);
            var newActiveSnapshotRequestGuid = await wall.Connection.ServiceInstance.GetSourceSnapshotAsync(sourceGuid);
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            SnapshotCompleteEventArgs earlyEvent;
            lock (snapshotLock)
            {
                // The id is set and the buffer searched under one lock. An event therefore either
                // lands in the buffer before this point or sees the new id after it, so none falls
                // between the two.
                activeSnapshotRequestGuid = newActiveSnapshotRequestGuid;
                earlyEvent = earlySnapshotCompleteEvents.Find(x => x.CroppingSnapshotModel.SnapshotRequestId == newActiveSnapshotRequestGuid);
                earlySnapshotCompleteEvents.Clear();
            }
            if (earlyEvent != null)
            {
                // The replayed event goes through the same handler, which moves the work onto the
                // UI thread.
                OnSnapshotComplete(this, earlyEvent);
            }
        }

        private void OnSnapshotComplete(object sender, SnapshotCompleteEventArgs e)
        {
            lock (snapshotLock)
            {
                // Buffers only while no id is known and the control is still open.
                if (activeSnapshotRequestGuid == Guid.Empty && !controlClosedToken.IsCancellationRequested)
                {
                    earlySnapshotCompleteEvents.Add(e);
                    return;
                }
            }
            if (controlClosedToken.IsCancellationRequested || activeSnapshotRequestGuid != e.CroppingSnapshotModel.SnapshotRequestId)
            {
                // This should not happen, but if we do get a second, (stale) event in, ignore it.
                return;
            }

            // The handler unsubscribes and resets the id on the UI thread, so later events are
            // buffered until the next request clears them.
            wpfUiThreadService.RunOnUiThreadBlockingClient(() =>
            {
                wall.Connection.ServiceInstance.WallServerSignalRHubService.SnapshotComplete -= OnSnapshotComplete;
                activeSnapshotRequestGuid = Guid.Empty;

                var croppingSnapshot = e.CroppingSnapshotModel;
                // Any error is recorded on the splash view model. NoCapturedImages shows a
                // validation message and hides the splash; any other error keeps the splash
                // visible.
                if (croppingSnapshot.SourceSnapshotError != SourceSnapshotError.None)
                {
                    CroppingSplashViewModel.CurrentSourceSnapshotError = croppingSnapshot.SourceSnapshotError;

                    // This should never happen, but to ensure any error events at this level skip this step, we make a safety check.
                    if (CroppingSplashViewModel.CurrentSourceSnapshotError == SourceSnapshotError.NoCapturedImages)
                    {
                        croppingContext.SetValidationError(translate.Element("CroppingControl", "0047", @"Refresh unavailable, source is at max captures."));
                        croppingContext.DisplaySplashScreen = false;
                        return;
                    }

                    croppingContext.DisplaySplashScreen = true;
                    return;
                }

                // On success, a message is shown, the splash is hidden and the new snapshot is
                // handed to the context.
                croppingContext.SetDisplayMessage(translate.Element("CroppingControl", "0048", @"Successfully acquired new snapshot."));
                croppingContext.DisplaySplashScreen = false;
                croppingContext.UpdateSnapshotModel(croppingSnapshot);
            });
        }
    }
}
