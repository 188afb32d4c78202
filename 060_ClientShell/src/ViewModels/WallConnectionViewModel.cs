/*
 * View model for one wall tab. It connects to a wall through the wall server connection, builds a
 * wall view model for the connected wall, and exposes a title and a status message that follow the
 * connection state. InitialiseAsync must run first: it tracks name changes on the wall
 * information, initialises the connection, connects, and then sets the flag that Connected also
 * depends on. Connection state events refresh the bound properties and update the status text. On
 * a disconnect they tear down the wall and its view model and clear that flag. The reconnect
 * command repeats the connect step and notifies the user if it fails.
 */
using System;
using System.Threading.Tasks;
using Client.Controls;
using Client.Core.Interface.Models;
using Client.Core.Interface.Services;
using Client.Domain.Enums;
using Client.Domain.Models;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.Shell.Models;
using Client.WallController;
using Client.WallController.Messages;
using Core.Language.Interface.Language;
using GalaSoft.MvvmLight.Messaging;

namespace Client.Shell.ViewModels
{
    public class WallConnectionViewModel : ViewModelBase, IWallConnectionViewModel, ITabDocument
    {
        /// <summary>
        /// Resource ids and default texts for the error notification shown when a reconnect attempt
        /// fails.
        /// </summary>
        private static readonly string FailedServerConnectionHeaderId = "0016";
        private static readonly string FailedServerConnectionBodyId = "0017";
        private static readonly string FailedServerConnectionHeaderText = "Connection Failure.";
        private static readonly string FailedServerConnectionBodyText = "Failed to connect to server. Server is currently unreachable.";

        private readonly Func<IWallViewModel> wallViewModelFactory;
        private readonly ITranslate translation;
        private readonly ILocalNotificationService localNotificationService;
        private readonly IWallServerConnection wallServerConnection;
        /// <summary>
        /// Translated once at construction and used only as the Title suffixes while connecting or
        /// disconnected.
        /// </summary>
        private readonly string connectingTranslation;
        private readonly string disconnectedTranslation;

        private IWallViewModel wallViewModel;
        private WallInformation wallInformation;
        private string statusMessage;
        /// <summary>
        /// Set after the first connect attempt in InitialiseAsync and after a successful reconnect,
        /// and cleared on Disconnected. Connected requires it, so a Connected state reported before
        /// initialisation has finished still shows as not connected.
        /// </summary>
        private bool initialised;
        private IWall wall;

        public WallConnectionViewModel(Func<IWallViewModel> wallViewModelFactory,
                                       ITranslate translation,
                                       ILocalNotificationService localNotificationService,
                                       IWallServerConnection wallServerConnection)
        {
            this.wallViewModelFactory = wallViewModelFactory;
            this.translation = translation;
            this.localNotificationService = localNotificationService;
            this.wallServerConnection = wallServerConnection;

            connectingTranslation = translation.Application("0035", "Connecting...");
            disconnectedTranslation = translation.Application("0038", "Disconnected");

            // Connection state events are the only way Disconnected and Connecting reach this view
            // model; they drive the teardown and the status text.
            wallServerConnection.WallConnectionStateChanged += OnWallConnectionStateChanged;

            // The command is enabled only while neither connecting nor connected. Its enabled
            // state is re-evaluated only when RefreshProperties raises CanExecuteChanged.
            ReconnectCommand = new RelayCommand(async () => await OnReconnectCommandAsync(), () => !IsConnecting && !Connected);
        }

        public Action CloseOwnTab { private get; set; }

        public RelayCommand ReconnectCommand { get; }

        public IWallViewModel WallViewModel
        {
            get => wallViewModel;
            set
            {
                wallViewModel = value;
                OnPropertyChanged(nameof(WallViewModel));
                OnPropertyChanged(nameof(Title));
            }
        }

        public Uri WallAddress { get; private set; }

        public string WallName => wallInformation?.WallName;

        public string StatusMessage
        {
            get => statusMessage;
            set
            {
                statusMessage = value;
                OnPropertyChanged(nameof(StatusMessage));
            }
        }

        public bool Connected => wallServerConnection.ConnectionState == WallConnectionState.Connected && initialised;

        public bool IsConnecting => wallServerConnection.ConnectionState == WallConnectionState.Connecting;

        /// <summary>
        /// IsConnecting is checked first, so a connecting tab shows the connecting suffix even
        /// though it is also not connected. For example, with server "S1" and wall "Main": "S1 -
        /// Main (Connecting...)" while connecting, "S1 - Main (Disconnected)" when not connected,
        /// and "S1 - Main" when connected. Trim drops the suffix's trailing space.
        /// </summary>
        public string Title
        {
            get
            {
                string connectingTitleSuffix = string.Empty;
                if (IsConnecting)
                {
                    connectingTitleSuffix = $" ({connectingTranslation}) ";
                }
                else if (!Connected)
                {
                    connectingTitleSuffix = $" ({disconnectedTranslation}) ";
                }

                return wallInformation?.ServerName + " - " + (wallInformation?.WallName + connectingTitleSuffix).Trim();
            }
        }

        public bool CanBeClosed => true;

        public bool IsConnectionTab => false;

        /// <summary>
        /// Disconnects and unsubscribes from the wall information, so later wall name changes no
        /// longer raise Title on this closed tab.
        /// </summary>
        public void OnTabClosedByUser()
        {
            wallServerConnection.Disconnect();

            if (wallInformation != null)
            {
                wallInformation.PropertyChanged -= WallInformationPropertyChanged;
            }
        }

        /// <summary>
        /// The handler is moved off any earlier wall information before the new object is stored,
        /// so a view model that is initialised again listens to only one source.
        /// </summary>
        public async Task<bool> InitialiseAsync(WallInformation wallInformation)
        {
            if (this.wallInformation != null)
            {
                this.wallInformation.PropertyChanged -= WallInformationPropertyChanged;
            }
            this.wallInformation = wallInformation;

            if (this.wallInformation != null)
            {
                this.wallInformation.PropertyChanged += WallInformationPropertyChanged;
            }

            WallAddress = wallInformation.Address;

            wallServerConnection.Initialise(wallInformation);

            // The initialised flag is set whether or not the connection succeeded. The returned
            // bool is how the caller learns the outcome, and RefreshProperties then reports the
            // resulting state.
            var connected = await ConnectToWallAsync();
            initialised = true;
            RefreshProperties();
            return connected;
        }

        private void WallInformationPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only wall name changes affect the Title, so other property changes are ignored.
            if (e.PropertyName.Equals(nameof(WallInformation.WallName)))
            {
                OnPropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// A ServiceInstance of null counts as a failure, and no wall view model is built in that
        /// case. ServerConnectionFailedException sets a status message and returns false; any other
        /// exception is passed up to the caller. WallViewModel is assigned only after its
        /// InitialiseAsync has finished, so bindings never receive a partly set-up view model.
        /// </summary>
        private async Task<bool> ConnectToWallAsync()
        {
            wall = null;

            try
            {
                wall = await wallServerConnection.ConnectAsync();
                if (wall.Connection.ServiceInstance == null)
                {
                    return false;
                }

                var newWallViewModel = wallViewModelFactory.Invoke();
                await newWallViewModel.InitialiseAsync(wall);

                WallViewModel = newWallViewModel;
                
                return true; // connection success
            }
            catch (Client.ServiceReference.Exceptions.ServerConnectionFailedException)
            {
                StatusMessage = translation.Application("0039", "Could not connect to wall");
                return false;
            }
        }

        /// <summary>
        /// Raises every property that depends on the connection state and re-queries the reconnect
        /// command's enabled state.
        /// </summary>
        private void RefreshProperties()
        {
            OnPropertyChanged(nameof(Connected));
            OnPropertyChanged(nameof(IsConnecting));
            OnPropertyChanged(nameof(Title));
            ReconnectCommand.RaiseCanExecuteChangedEvent();
        }

        private void OnWallConnectionStateChanged(object sender, WallConnectionStateChangedEventArgs e)
        {
            // A Connected event that arrives before initialisation skips the refresh, because
            // Connected would still read false. InitialiseAsync and the reconnect path refresh the
            // properties themselves once the flag is set.
            if (e.WallConnectionState != WallConnectionState.Connected || initialised)
            {
                RefreshProperties();
            }

            // Connected needs no branch here: the status message keeps its previous text.
            switch (e.WallConnectionState)
            {
                case WallConnectionState.Disconnected:
                    if (!string.IsNullOrEmpty(e.ErrorMessage))
                    {
                        var connectionTranslation = translation.Element("ConnectionError", "0001", "An unexpected error occurred:");
                        // The server's error message is used both as the translation key and as
                        // its default text, so an untranslated message appears unchanged.
                        var errorMessageTranslation = translation.Element("ConnectionError", e.ErrorMessage, e.ErrorMessage);
                        StatusMessage = connectionTranslation + " " + errorMessageTranslation;
                    }
                    else
                    {
                        StatusMessage = "User requested disconnect";
                    }

                    // Closes the wall and drops the wall view model, so a later reconnect builds
                    // both again from scratch.
                    DisposeWallModels();

                    initialised = false;

                    break;
                case WallConnectionState.Connecting:
                    StatusMessage = translation.Application("0035", "Connecting...");
                    break;
            }
        }

        private void DisposeWallModels()
        {
            wallServerConnection.Disconnect();
            wall?.Close();
            WallViewModel = null;
            wall = null;
        }

        private async Task OnReconnectCommandAsync()
        {
            // Reconnecting reuses the connection that InitialiseAsync already set up with the wall
            // information.
            var connectionSuccess = await ConnectToWallAsync();

            if (!connectionSuccess)
            {
                PublishConnectionError();
            }
            else
            {
                // After a successful reconnect the flag is set again, because the Disconnected
                // handler cleared it. The open OSD, carousel, coloured border and banner flyouts
                // are then told to close.
                initialised = true;
                RefreshProperties();
                Messenger.Default.Send(new CloseOsdFlyoutMessage(true));
                Messenger.Default.Send(new CloseCarouselFlyoutMessage(true));
                Messenger.Default.Send(new CloseColouredBorderFlyoutMessage(true));
                Messenger.Default.Send(new CloseBannerFlyoutMessage());
            }
        }

        private void PublishConnectionError()
        {
            var notificationInfo = new SystemNotificationInfo
            {
                HeaderId = FailedServerConnectionHeaderId,
                BodyId = FailedServerConnectionBodyId,
                HeaderDefaultText = FailedServerConnectionHeaderText,
                BodyDefaultText = FailedServerConnectionBodyText,
                Type = SystemNotificationType.Error,
            };

            localNotificationService.Show("SystemNotifications", notificationInfo);
        }
    }
}
