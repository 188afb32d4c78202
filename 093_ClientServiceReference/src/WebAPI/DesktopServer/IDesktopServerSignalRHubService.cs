using System;
using System.Threading.Tasks;
using Client.ServiceReference.EventArgsModels;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.ServiceReference.WebAPI.DesktopServer
{
    /// <summary>
    /// Desktop server SignalR interface.
    /// </summary>
    public interface IDesktopServerSignalRHubService
    {
        /// <summary>
        /// Event raised when a connection state has changed.
        /// </summary>
        event EventHandler<CallbackClientConnectionStateChangedEventArgs> ConnectionStateChanged;

        /// <summary>
        /// Event raised when display memory has changed.
        /// </summary>
        event EventHandler<DisplayMemoryChangedEventArgs> DisplayMemoryChanged;

        /// <summary>
        /// Event raised when power state has changed.
        /// </summary>
        event EventHandler<PowerStateChangedEventArgs> PowerStateChanged;

        /// <summary>
        /// Event raised when power level has changed.
        /// </summary>
        event EventHandler<PowerLevelChangedEventArgs> PowerLevelChanged;

        /// <summary>
        /// Event raised when the brightness has changed.
        /// </summary>
        event EventHandler<BrightnessChangedEventArgs> BrightnessChanged;

        /// <summary>
        /// Event raised when the contrast has changed.
        /// </summary>
        event EventHandler<ContrastChangedEventArgs> ContrastChanged;

        /// <summary>
        /// Event raised when a screen has changed.
        /// </summary>
        event EventHandler<ScreenChangedEventArgs> ScreenChanged;

        /// <summary>
        /// Event raised when a server topology changed.
        /// </summary>
        event EventHandler<ServerTopologyChangedEventArgs> ServerTopologyChanged;

        /// <summary>
        /// Event raised when a new wall has been added.
        /// </summary>
        event EventHandler<WallCallbackEventArgs> WallAdded;

        /// <summary>
        /// Event raised when a wall has been updated.
        /// </summary>
        event EventHandler<WallCallbackEventArgs> WallUpdated;

        /// <summary>
        /// Event raised when a wall has been deleted.
        /// </summary>
        event EventHandler<WallDeletedEventArgs> WallDeleted;


        bool Connected { get; }

        /// <summary>
        /// Disconnects from the signalr server.
        /// </summary>
        /// <returns>Task running asynchronously.</returns>
        Task DisconnectAsync();

        /// <summary>
        /// Initialises the signalr client with the given url to the signalr server.
        /// This function is used for switching servers, and does not start connection.
        /// </summary>
        /// <param name="baseUrl"></param>
        /// <returns>Task running asynchronously.</returns>
        Task InitialiseAsync(string baseUrl);
    }
}
