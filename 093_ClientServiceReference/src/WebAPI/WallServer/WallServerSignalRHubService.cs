/*
 * Keeps one SignalR hub connection to the wall server's callbacks endpoint and turns each server
 * push into a client event or a local notification. InitialiseAsync builds the connection,
 * registers every handler and the Closed watcher, then starts it. It must run once before anything
 * is received, and it cannot run again until DisconnectAsync has disposed the connection. Most
 * handlers pass the received DTO through a translator from IDtoTranslators before raising the
 * matching event, while alarms and system notifications go to the local notification service
 * instead. ConnectionOnClosed and DisconnectAsync share the disconnectRequested flag to tell a
 * requested close from a dropped link, and a drop gets a single restart attempt before the service
 * disconnects and raises Disconnected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Media;
using Client.Core.Interface.Services;
using Client.Domain;
using Client.Domain.Asset;
using Client.Domain.Models;
using Client.ServiceReference.EventArgsModels;
using Client.ServiceReference.Translators;
using Core.Infrastructure.Internals;
using Core.Utility.Images;
using Diagnostics.Logging;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.Http.Connections.Client;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Logging;
using NLog;
using NLog.Extensions.Logging;
using Server.WebAPI.Interface.Models.SignalR;

namespace Client.ServiceReference.WebAPI.WallServer
{
    /// <summary>
    /// Provides the functionalities for all SignalR communications to the Wall Server. Use to receive event notifications and subscribe to SignalR methods.
    /// </summary>
    public class WallServerSignalRHubService : IWallServerSignalRHubService
    {
        #region Events

        /// <summary>
        /// Each event is raised straight from the SignalR receive callback with the
        /// null-conditional pattern, with no dispatching in this class. A notification that arrives
        /// while an event has no subscribers is dropped, not queued.
        /// </summary>
        public event EventHandler AllWindowsClosed;
        public event EventHandler<DisplayRegionUpdatedEventArgs> DisplayRegionUpdated;
        public event EventHandler<LayoutOpenedEventArgs> LayoutOpened;
        public event EventHandler<ServerLayoutAddedEventArgs> ServerLayoutAdded;
        public event EventHandler<ServerLayoutDeletedEventArgs> ServerLayoutDeleted;
        public event EventHandler<ServerLayoutUpdatedEventArgs> ServerLayoutUpdated;
        public event EventHandler<SourceDefinitionAddedEventArgs> SourceDefinitionAdded;
        public event EventHandler<SourceDefinitionDeletedEventArgs> SourceDefinitionDeleted;
        public event EventHandler<SourceDefinitionUpdatedEventArgs> SourceDefinitionUpdated;
        public event EventHandler<WallTemplateChangedEventArgs> WallDesktopTemplateChanged;
        public event EventHandler<WallTemplateAddedEventArgs> WallTemplateAdded;
        public event EventHandler<WallTemplateDeletedEventArgs> WallTemplateDeleted;
        public event EventHandler<WallTemplateUpdatedEventArgs> WallTemplateUpdated;
        public event EventHandler<WallTopologyChangedEventArgs> WallTopologyChanged;
        public event EventHandler<WallFrameModel> WallFrameChanged;
        public event EventHandler<WindowClosedEventArgs> WindowClosed;
        public event EventHandler<SnapshotCompleteEventArgs> SnapshotComplete;
        /// <summary>
        /// Raised only after the single restart attempt in ConnectionOnClosed has failed and the
        /// connection has been disposed. A requested DisconnectAsync never raises it.
        /// </summary>
        public event EventHandler Disconnected;
        /// <summary>
        /// Raised from the connected handler when a new id arrives while an earlier one is already
        /// held, not from ConnectionOnClosed itself.
        /// </summary>
        public event EventHandler Reconnected;
        public event EventHandler AllBannersClosed;
        public event EventHandler<Guid> BannerClosed;
        public event EventHandler<List<Guid>> BannersClosed;
        public event EventHandler<IBannerRegion> BannerOpened;
        public event EventHandler<IBannerRegion> BannerUpdated;
        public event EventHandler<IBannerDefinition> BannerDefinitionAdded;
        public event EventHandler<IBannerDefinition> BannerDefinitionUpdated;
        public event EventHandler<Guid> BannerDefinitionRemoved;
        public event EventHandler<IFavouriteDefinition> FavouriteDefinitionAdded;
        public event EventHandler<Guid> FavouriteDefinitionRemoved;

        #endregion Events

        /// <summary>
        /// The client side created connection Id.
        /// </summary>
        public string ConnectionId
        {
            // Set only by the server's connected message, so it stays null until the first such
            // message arrives. It is never cleared afterwards, not even by DisconnectAsync.
            get;
            private set;
        }

        private readonly IDtoTranslators dtoTranslators;
        private readonly IImageUtility imageUtility;
        private readonly ILocalNotificationService localNotificationService;
        private readonly IWpfUiThreadService wpfUiThreadService;
        /// <summary>
        /// Null before InitialiseAsync and after DisconnectAsync. InitialiseAsync relies on this to
        /// refuse a second build over an existing connection.
        /// </summary>
        private HubConnection connection;
        /// <summary>
        /// Set by DisconnectAsync and cleared only in ConnectionOnClosed, so the next Closed event
        /// is treated as expected rather than as a drop.
        /// </summary>
        private bool disconnectRequested;
        /// <summary>
        /// Kept after the build so the close and reconnect log lines can name the endpoint.
        /// </summary>
        private string signalRUrl;
        
        public WallServerSignalRHubService(
            IDtoTranslators dtoTranslators,
            IImageUtility imageUtility,
            ILocalNotificationService localNotificationService,
            IWpfUiThreadService wpfUiThreadService)
        {
            this.dtoTranslators = dtoTranslators;
            this.imageUtility = imageUtility;
            this.localNotificationService = localNotificationService;
            this.wpfUiThreadService = wpfUiThreadService;
        }

        /// <summary>
        /// Initialises the SignalR service, holds logic to retry establishment.
        /// </summary>
        public async Task InitialiseAsync(string baseUrl)
        {
            // A second call without DisconnectAsync first would leave the old connection and its
            // handlers alive, so the call stops here. It breaks into an attached debugger before
            // throwing.
            if (connection != null)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
                throw new InvalidOperationException("SignalRHubService::InitialiseAsync called with existing connection");
            }

            // The hub path is appended to the base URL exactly as given, so a base ending in a
            // slash yields a double slash before callbacks.
            signalRUrl = baseUrl + "/callbacks";
            // Default credentials make the HTTP transport send the current Windows user's
            // identity. The client's own logging is routed only into NLog at Trace level, because
            // the other providers are cleared first.
            connection = new HubConnectionBuilder()
                .WithUrl(signalRUrl, httpConnectionOptions => { httpConnectionOptions.UseDefaultCredentials = true; })
                .ConfigureLogging(logging =>
                {
                    logging.ClearProviders();
                    logging.SetMinimumLevel(Microsoft.Extensions.Logging.LogLevel.Trace);
                    logging.AddNLog(new NLogProviderOptions
                    {
                        CaptureMessageProperties = true
                    });
                })
                .Build();

            // The client treats the link as lost after 10 seconds without any message from the
            // server, which closes it and reaches ConnectionOnClosed. It pings the server every 5
            // seconds. A handshake that takes longer than 1 second makes StartAsync fail.
            connection.ServerTimeout = TimeSpan.FromSeconds(10);
            connection.KeepAliveInterval = TimeSpan.FromSeconds(5);
            connection.HandshakeTimeout = TimeSpan.FromSeconds(1);

            // Register Methods
            connection.On<string>("connected", message =>
            {
                // The first connected message only stores the id; any later one, such as after the
                // restart in ConnectionOnClosed, raises Reconnected. Because the id is never
                // cleared, the first message after DisconnectAsync and a fresh InitialiseAsync
                // also counts as a reconnect.
                var wasPreviouslyConnected = !string.IsNullOrEmpty(ConnectionId);
                ConnectionId = message;
                if (wasPreviouslyConnected)
                {
                    Reconnected?.Invoke(this, EventArgs.Empty);
                }
            });
            connection.On<AlarmRaisedDto>("AlarmRaised", s =>
            {
                // Alarms raise no event and go to the local notification service. The cast keeps
                // the low 16 bits of Port, so a value above 65535 wraps, e.g. 70000 becomes 4464.
                localNotificationService.ShowDiagnosticsSuiteAlarm(s.Host, (ushort)s.Port);
            });
            connection.On("AllWindowsClosed", () =>
            {
                AllWindowsClosed?.Invoke(this, EventArgs.Empty);
            });
            connection.On<BulkSourceDefinitionUpdateDto>("BulkSourceDefinitionUpdate", s =>
            {
                // A bulk update is split into one SourceDefinitionUpdated per entry, so
                // subscribers see the same event as for a single update. An empty list raises
                // nothing.
                foreach (SourceDefinitionDto sourceDefinition in s.SourceDefinitionUpdates.Select(x => x.UpdatedSourceDefinition))
                {
                    SourceDefinitionUpdated?.Invoke(this, new SourceDefinitionUpdatedEventArgs(sourceDefinition));
                }
            });
            connection.On<BulkDisplayRegionUpdateDto>("BulkDisplayRegionUpdate", s =>
            {
                // Same fan-out as the bulk source update: one DisplayRegionUpdated per entry,
                // identical to the single-region handler below.
                foreach (var displayRegion in s.DisplayRegionUpdates.Select(x=>x.UpdatedDisplayRegion))
                {
                    DisplayRegionUpdated?.Invoke(this, new DisplayRegionUpdatedEventArgs(displayRegion));
                }
            });
            connection.On<DisplayRegionUpdateDto>("DisplayRegionUpdated", s =>
            {
                DisplayRegionUpdated?.Invoke(this, new DisplayRegionUpdatedEventArgs(s.UpdatedDisplayRegion));
            });
            connection.On<LayoutAddedDto>("LayoutAdded", s =>
            {
                // Added and updated layouts go through the same translator, so both events carry
                // an ILayout built the same way.
                ILayout layout = dtoTranslators.LayoutTranslator.TranslateLayoutInformationDtoToLayout(s.AddedLayout);
                ServerLayoutAdded?.Invoke(this, new ServerLayoutAddedEventArgs(layout));
            });
            connection.On<LayoutDeletedDto>("LayoutDeleted", s =>
            {
                // Deletions carry only the layout id, with no translation.
                ServerLayoutDeleted?.Invoke(this, new ServerLayoutDeletedEventArgs(s.DeletedLayoutId));
            });
            connection.On<LayoutOpenedDto>("LayoutOpened", s =>
            {
                var openLayoutInfo = dtoTranslators.OpenLayoutDtoTranslator.Translate(s.OpenedLayout);
                LayoutOpened?.Invoke(this, new LayoutOpenedEventArgs(openLayoutInfo));
            });
            connection.On<LayoutUpdatedDto>("LayoutUpdated", s =>
            {
                ILayout layout = dtoTranslators.LayoutTranslator.TranslateLayoutInformationDtoToLayout(s.UpdatedLayout);
                ServerLayoutUpdated?.Invoke(this, new ServerLayoutUpdatedEventArgs(layout));
            });
            connection.On<SystemNotificationInfoDto>("SystemNotification", s =>
            {
                // System notifications raise no event. They are shown through the local
                // notification service under the SystemNotifications key.
                SystemNotificationInfo info = dtoTranslators.SystemNotificationInfoDtoTranslator.TranslateDtoToSystemNotificationInfo(s);
                localNotificationService.Show("SystemNotifications", info);
            });
            connection.On<SourceDefinitionAddedDto>("SourceDefinitionAdded", s =>
            {
                SourceDefinitionAdded?.Invoke(this, new SourceDefinitionAddedEventArgs(s.AddedSourceDefinition));
            });
            connection.On<SourceDefinitionDeletedDto>("SourceDefinitionDeleted", s =>
            {
                SourceDefinitionDeleted?.Invoke(this, new SourceDefinitionDeletedEventArgs(s.DeletedSourceDefinitionId));
            });
            connection.On<SourceDefinitionUpdatedDto>("SourceDefinitionUpdated", s =>
            {
                SourceDefinitionUpdated?.Invoke(this, new SourceDefinitionUpdatedEventArgs(s.UpdatedSourceDefinition));
            });
            connection.On<WallDesktopTemplateChangedDto>("WallDesktopTemplateChanged", s =>
            {
                ClientTemplate wallTemplate =
                    dtoTranslators.ClientTemplateDtoTranslator.TranslateTemplateDtoToClientTemplate(s.WallTemplate);
                WallDesktopTemplateChanged?.Invoke(this,
                    new WallTemplateChangedEventArgs(wallTemplate));
            });
            connection.On<WallFrameModelDto>("WallFrameChanged", s =>
            {
                // Each colour channel is cast to byte, which keeps its low 8 bits, so 300 becomes
                // 44. FromRgb makes the frame colour fully opaque.
                var model = new WallFrameModel
                {
                    Thickness = s.Thickness,
                    WallFrameColour = Color.FromRgb((byte)s.WallFrameColour.R,
                        (byte)s.WallFrameColour.G,
                        (byte)s.WallFrameColour.B),
                    FramesEnabled = s.FramesEnabled
                };
                WallFrameChanged?.Invoke(this,
                    model);
            });
            connection.On<WallTopologyChangedDto>("WallTopologyChanged", s =>
            {
                WallTopology wallTopology = dtoTranslators.WallTopologyDtoTranslator.Translate(s.WallTopology);
                WallTopologyChanged?.Invoke(this, new WallTopologyChangedEventArgs(wallTopology));
            });
            // The payload is deserialized straight into WindowClosedEventArgs, and only its
            // WindowHandle is copied into a fresh instance for subscribers.
            connection.On<WindowClosedEventArgs>("WindowClosed", s =>
            {
                WindowClosed?.Invoke(this,
                    new WindowClosedEventArgs(s.WindowHandle));
            });
            connection.On<WallTemplateAddedDto>("WallTemplateAdded", s =>
            {
                ClientTemplate clientTemplate =
                    dtoTranslators.ClientTemplateDtoTranslator.TranslateTemplateDtoToClientTemplate(s.AddedTemplate);
                WallTemplateAdded?.Invoke(this, new WallTemplateAddedEventArgs(clientTemplate));
            });
            connection.On<WallTemplateDeletedDto>("WallTemplateDeleted", s =>
            {
                // A deletion sends the whole template, which is translated in the same way as an
                // added or updated one.
                ClientTemplate clientTemplate =
                    dtoTranslators.ClientTemplateDtoTranslator.TranslateTemplateDtoToClientTemplate(s.DeletedTemplate);
                WallTemplateDeleted?.Invoke(this, new WallTemplateDeletedEventArgs(clientTemplate));
            });
            connection.On<WallTemplateUpdatedDto>("WallTemplateUpdated", s =>
            {
                ClientTemplate clientTemplate =
                    dtoTranslators.ClientTemplateDtoTranslator.TranslateTemplateDtoToClientTemplate(s.UpdatedTemplate);
                WallTemplateUpdated?.Invoke(this, new WallTemplateUpdatedEventArgs(clientTemplate));
            });
            connection.On<SnapshotCompleteDto>("SnapshotComplete", s =>
            {
                SnapshotComplete?.Invoke(this, new SnapshotCompleteEventArgs(s.SourceSnapshotDto));
            });
            connection.On("AllBannersClosed", () =>
            {
                AllBannersClosed?.Invoke(this, EventArgs.Empty);
            });
            connection.On<BannerRegionClosedDto>("BannerRegionClosed", s =>
            {
                // Region closes pass the Guid, or for several regions the list, exactly as
                // received, with no translation.
                BannerClosed?.Invoke(this,s.BannerRegionId);
            });
            connection.On<BannerRegionsClosedDto>("BannerRegionsClosed", s =>
            {
                BannersClosed?.Invoke(this, s.BannerRegionsId);
            });
            connection.On<BannerRegionOpenedDto>("BannerRegionOpened", s =>
            {
                BannerOpened?.Invoke(this, dtoTranslators.BannerRegionTranslator.Translate(s.BannerRegionDto));
            });
            connection.On<BannerRegionUpdatedDto>("BannerRegionUpdated", s =>
            {
                BannerUpdated?.Invoke(this, dtoTranslators.BannerRegionTranslator.Translate(s.BannerRegionDto));
            });
            // The server method names differ from the event names here, e.g. AddedBannerDefinition
            // raises BannerDefinitionAdded, so the strings must match the server's names and not
            // the events.
            connection.On<BannerDefinitionAddedDto>("AddedBannerDefinition", s =>
            {
                BannerDefinitionAdded?.Invoke(this,dtoTranslators.BannerDefinitionTranslator.TranslateAddBannerDefinition(s));
            });
            connection.On<BannerDefinitionDto>("UpdateBannerDefinition", s =>
            {
                BannerDefinitionUpdated?.Invoke(this, dtoTranslators.BannerDefinitionTranslator.TranslateBannerDefinition(s));
            });
            // Removals arrive as a bare Guid rather than a DTO.
            connection.On<Guid>("RemovedBannerDefinition", s =>
            {
                BannerDefinitionRemoved?.Invoke(this, s);
            });

            connection.On<FavouriteDefinitionAddedDto>("AddedFavouriteDefinition", s =>
            {
                FavouriteDefinitionAdded?.Invoke(this,dtoTranslators.FavouriteDefinitionTranslator.TranslateAddFavouriteDefinition(s));
            });

            connection.On<Guid>("RemovedFavouriteDefinition", s =>
            {
                FavouriteDefinitionRemoved?.Invoke(this, s);
            });


            // Watch for connection drops and attempt reestablish
            connection.Closed += ConnectionOnClosed;

            // If the first start fails, the exception propagates to the caller while connection
            // stays assigned, so a retry needs DisconnectAsync before InitialiseAsync.
            await connection.StartAsync();
        }

        /// <summary>
        /// Runs on every close of the connection. A close requested through DisconnectAsync is
        /// logged and the flag reset. Any other close gets exactly one StartAsync on the same
        /// connection object, after which either the connected message raises Reconnected or the
        /// connection is disposed and Disconnected is raised.
        /// </summary>
        private async Task ConnectionOnClosed(Exception exception)
        {
            if (disconnectRequested)
            {
                // Connection lost expected
                NativeDiagnostics.Log($"SignalR client connection closed due to client-side {nameof(DisconnectAsync)} call (URL: {signalRUrl})");
                disconnectRequested = false;
                return;
            }

            NativeDiagnostics.Exception(exception, nameof(ConnectionOnClosed));
            NativeDiagnostics.Log($"Client > Wall Server SignalR client connection closed, exception: {exception?.Message}, inner exception: {exception?.InnerException?.Message} (URL: {signalRUrl})");
            try
            {
                // Restarting the same HubConnection keeps every handler registered in
                // InitialiseAsync, so nothing is registered again here.
                await connection.StartAsync();
                NativeDiagnostics.Log($"Successfully reconnected to Wall Server (URL: {signalRUrl})");
                return;
            }
            catch (HttpRequestException ex)
            {
                // An unreachable server shows up as HttpRequestException and is only logged. Any
                // other failure also breaks into an attached debugger.
                NativeDiagnostics.Exception(ex, nameof(ConnectionOnClosed));
            }
            catch (Exception ex)
            {
                NativeDiagnostics.Exception(ex, nameof(ConnectionOnClosed));
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
            }

            NativeDiagnostics.Log($"ERROR: Client > Wall Server Signal R connection could not be re-established, disconnecting (URL: {signalRUrl})");
            // DisconnectAsync sets disconnectRequested and disposes the connection before
            // subscribers hear Disconnected. By the time they react, connection is already null
            // and InitialiseAsync may be called again.
            await DisconnectAsync();
            disconnectRequested = false;
            Disconnected?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Issues a Disconnect request.
        /// </summary>
        public async Task DisconnectAsync()
        {
            // The flag is set before disposing, so the Closed event that follows counts as
            // expected and does not start a reconnect. A call with no connection only sets the
            // flag, which then stays set until the next close.
            disconnectRequested = true;
            // Dispose if previously initialised
            if (connection != null)
            {
                await connection.DisposeAsync();
                // Clearing the reference is what lets InitialiseAsync build a new connection.
                connection = null;
            }
        }
    }
}
