/*
 * Builds the eight commands behind a window adorner's buttons and routes each one to the display
 * region view model given to Initialise. Initialise must run before any command is read or
 * TriggerRaiseCanExecuteChangedEvent is called, because the commands are created there. Each
 * can-execute predicate reads flags such as IsAnchored, IsMaximised and IsStreaming straight from
 * that view model, and each execute method forwards to a view model method. After those flags
 * change, TriggerRaiseCanExecuteChangedEvent re-raises CanExecuteChanged on all eight commands so
 * bound controls query the predicates again.
 */
using System.Threading.Tasks;
using Client.Mvvm.Commands;
using Core.Utility;

namespace Client.Controls.Canvas
{
    public class WindowAdornerCommands : IWindowAdornerCommands
    {
        private DisplayRegionViewModel internalDisplayRegionViewModel;

        public RelayCommand MaximizeWindowAdornerCommand { get; private set; }
        public RelayCommand RestoreWindowAdornerCommand { get; private set; }
        public RelayCommand SendForwardsWindowAdornerCommand { get; private set; }
        public RelayCommand SendBackwardsWindowAdornerCommand { get; private set; }
        public RelayCommand CloseWindowAdornerCommand { get; private set; }
        public RelayCommand OpenRemoteConnectionAdornerCommand { get; private set; }
        public RelayCommand StartStreamingCommand { get; private set; }
        public RelayCommand StopStreamingCommand { get; private set; }

        public void Initialise(DisplayRegionViewModel displayRegionViewModel)
        {
            // A null view model throws here instead of leaving the predicates, which dereference
            // it without a check, to fail later.
            ValueGuard.ThrowIfNull(displayRegionViewModel, nameof(displayRegionViewModel));
            internalDisplayRegionViewModel = displayRegionViewModel;

            MaximizeWindowAdornerCommand = new RelayCommand(async () => await MaximizeAsync(),
                CanMaximizeExecute);

            RestoreWindowAdornerCommand = new RelayCommand(async () => await RestoreAsync(),
                CanRestoreExecute);

            SendForwardsWindowAdornerCommand = new RelayCommand(async () => await SendForwardsAsync(),
                CanSendForwardsExecute);

            SendBackwardsWindowAdornerCommand = new RelayCommand(async () => await SendBackwardsAsync(),
                CanSendBackwardsExecute);

            CloseWindowAdornerCommand = new RelayCommand(async () => await CloseWindowAsync(),
                CanCloseWindowExecute);

            OpenRemoteConnectionAdornerCommand = new RelayCommand(OpenRemoteConnection,
                CanOpenRemoteConnectionExecute);

            // Start and stop run the same UpdateStreamingStatus; they differ only in their
            // predicates, so at most one of them is enabled for a given IsStreaming value.
            StartStreamingCommand = new RelayCommand(async () => await UpdateStreamingStatus(),
                CanStartStreamingExecute);

            StopStreamingCommand = new RelayCommand(async () => await UpdateStreamingStatus(),
                CanStopStreamingExecute);
        }

        /// <summary>
        /// Raising the event on all eight commands at once lets bound controls refresh every
        /// enabled state after any one flag changes, without tracking which commands depend on that
        /// flag.
        /// </summary>
        public void TriggerRaiseCanExecuteChangedEvent()
        {
            MaximizeWindowAdornerCommand.RaiseCanExecuteChangedEvent();
            RestoreWindowAdornerCommand.RaiseCanExecuteChangedEvent();
            SendForwardsWindowAdornerCommand.RaiseCanExecuteChangedEvent();
            SendBackwardsWindowAdornerCommand.RaiseCanExecuteChangedEvent();
            CloseWindowAdornerCommand.RaiseCanExecuteChangedEvent();
            OpenRemoteConnectionAdornerCommand.RaiseCanExecuteChangedEvent();
            StartStreamingCommand.RaiseCanExecuteChangedEvent();
            StopStreamingCommand.RaiseCanExecuteChangedEvent();
        }

        #region Command Execution Methods

        /// <summary>
        /// Anchoring disables both Maximize and Restore; otherwise exactly one is enabled. For
        /// example, unanchored and maximised gives Maximize false and Restore true, while anchored
        /// gives false for both whatever IsMaximised holds.
        /// </summary>
        private bool CanMaximizeExecute()
        {
            if (internalDisplayRegionViewModel.IsAnchored) return false;
            return !internalDisplayRegionViewModel.IsMaximised;
        }

        private async Task MaximizeAsync()
        {
            if (internalDisplayRegionViewModel != null)
            {
                await internalDisplayRegionViewModel.MaximizeAsync();
            }
        }

        private bool CanRestoreExecute()
        {
            if (internalDisplayRegionViewModel.IsAnchored) return false;
            return internalDisplayRegionViewModel.IsMaximised;
        }

        private async Task RestoreAsync()
        {
            if (internalDisplayRegionViewModel != null)
            {
                await internalDisplayRegionViewModel.RestoreAsync();
            }
        }

        /// <summary>
        /// Backward and forward ordering are both refused only for anchored windows.
        /// </summary>
        private bool CanSendBackwardsExecute()
        {
            return !internalDisplayRegionViewModel.IsAnchored;
        }

        private async Task SendBackwardsAsync()
        {
            if (internalDisplayRegionViewModel != null)
            {
                await internalDisplayRegionViewModel.SendToBackAsync();
            }
        }

        private bool CanSendForwardsExecute()
        {
            return !internalDisplayRegionViewModel.IsAnchored;
        }

        /// <summary>
        /// Forwards maps to BringToFrontAsync and backwards to SendToBackAsync on the view model.
        /// </summary>
        private async Task SendForwardsAsync()
        {
            if (internalDisplayRegionViewModel != null)
            {
                await internalDisplayRegionViewModel.BringToFrontAsync();
            }
        }

        /// <summary>
        /// Closing is offered in every state, including for anchored windows.
        /// </summary>
        private bool CanCloseWindowExecute()
        {
            return true;
        }

        private async Task CloseWindowAsync()
        {
            if (internalDisplayRegionViewModel != null)
            {
                await internalDisplayRegionViewModel.CloseWindowAsync();
            }
        }

        /// <summary>
        /// A remote connection needs all three conditions: not a window template, not a carousel,
        /// and remote support present and configured; any one failing disables the command.
        /// </summary>
        private bool CanOpenRemoteConnectionExecute()
        {
            return !internalDisplayRegionViewModel.IsWindowTemplate
                   && !internalDisplayRegionViewModel.IsCarousel
                   && internalDisplayRegionViewModel.IsRemoteSupportedAndConfigured;
        }

        private void OpenRemoteConnection()
        {
            internalDisplayRegionViewModel?.OpenRemoteConnection();
        }

        private bool CanStartStreamingExecute()
        {
            return internalDisplayRegionViewModel.IsStreamingSupported && !internalDisplayRegionViewModel.IsStreaming;
        }

        private bool CanStopStreamingExecute()
        {
            return internalDisplayRegionViewModel.IsStreamingSupported && internalDisplayRegionViewModel.IsStreaming;
        }

        private async Task UpdateStreamingStatus()
        {
            if (internalDisplayRegionViewModel != null)
            {
                await internalDisplayRegionViewModel?.UpdateStreamingStatus();
            }
        }

        #endregion
    }
}
