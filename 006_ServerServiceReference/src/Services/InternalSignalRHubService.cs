/*
 * Keeps a SignalR client connection to a hub on localhost and turns server pushes into events or
 * calls on injected handlers. InitialiseAsync must run once before anything else: it builds the
 * connection, applies timeouts, registers every message handler, starts the connection and sends
 * the wall id. If that fails, it shows a translated message box and aborts startup. After a
 * successful start, an unexpected close leads to one reconnect attempt, and if that attempt fails
 * the application shuts down. DisconnectAsync, which is also registered as a shutdown action,
 * disposes the connection and clears the field.
 */
namespace Server.ServiceReference.Services
{
	using global::Core.Utility.Exceptions;
	using global::Core.Utility.Interfaces;
	using Diagnostics.Logging;
	using Microsoft.AspNetCore.Http.Connections.Client;
	using Microsoft.AspNetCore.SignalR.Client;
	using Microsoft.Extensions.Logging;
	using NLog.Extensions.Logging;
	using Server.WebAPI.InternalInterface.Services;
	using System;
	using System.Threading.Tasks;
	using System.Windows;

	public class InternalSignalRHubService : IInternalSignalRHubService
	{
		/// <summary>
		/// Used with localhost to build the base URL for the hub in InitialiseAsync.
		/// </summary>
		private const int DesktopServerPort = 19821;

		private readonly ICallbackHubService callbackHubService;

		private readonly Data.Services.Assets.IGlobalBannerDefinitionUpdateHandler globalBannerDefinitionUpdateHandler;

		private readonly Data.Services.Assets.IGlobalFavouriteDefinitionUpdateHandler globalFavouriteDefinitionUpdateHandler;

		private readonly Shared.Sources.Services.IGlobalSourceDefinitionUpdateHandler globalSourceDefinitionUpdateHandler;

		private readonly IMessageBoxWrapper messageBoxWrapper;

		private readonly IInternalSignalRTimeoutHelperService internalSignalRTimeoutHelperService;

		private readonly global::Core.Language.Interface.Language.ITranslate translate;

		private readonly IWallIdProvider wallIdProvider;

		private readonly Core.Interface.Services.IWallTemplateService wallTemplateService;

		/// <summary>
		/// Wrapped in Lazy so the factory runs only when a failed reconnect first needs the
		/// shutdown service, and not during construction.
		/// </summary>
		private readonly Lazy<Core.Interface.Services.IShutdownService> shutdownService;

		/// <summary>
		/// Null before InitialiseAsync and again after DisconnectAsync; a non-null value makes
		/// InitialiseAsync throw.
		/// </summary>
		private HubConnection connection;

		public InternalSignalRHubService(
			ICallbackHubService callbackHubService,
			Data.Services.Assets.IGlobalBannerDefinitionUpdateHandler globalBannerDefinitionUpdateHandler,
			Data.Services.Assets.IGlobalFavouriteDefinitionUpdateHandler globalFavouriteDefinitionUpdateHandler,
			Shared.Sources.Services.IGlobalSourceDefinitionUpdateHandler globalSourceDefinitionUpdateHandler,
			IMessageBoxWrapper messageBoxWrapper,
			IInternalSignalRTimeoutHelperService internalSignalRTimeoutHelperService,
			Provider.Utility.Interfaces.IShutdownActionRegistration shutdownActionRegistration,
			Func<Core.Interface.Services.IShutdownService> shutdownServiceFunc,
			global::Core.Language.Interface.Language.ITranslate translate,
			IWallIdProvider wallIdProvider,
			Core.Interface.Services.IWallTemplateService wallTemplateService)
		{
			this.callbackHubService = callbackHubService;
			this.globalBannerDefinitionUpdateHandler = globalBannerDefinitionUpdateHandler;
			this.globalFavouriteDefinitionUpdateHandler = globalFavouriteDefinitionUpdateHandler;
			this.globalSourceDefinitionUpdateHandler = globalSourceDefinitionUpdateHandler;
			this.messageBoxWrapper = messageBoxWrapper;
			this.internalSignalRTimeoutHelperService = internalSignalRTimeoutHelperService;
			this.translate = translate;
			this.wallIdProvider = wallIdProvider;
			this.wallTemplateService = wallTemplateService;

			this.shutdownService = new Lazy<Core.Interface.Services.IShutdownService>(() => shutdownServiceFunc.Invoke());

			// Hands DisconnectAsync to the registration as a shutdown action, so the connection is
			// disposed when the application shuts down.
			shutdownActionRegistration.RegisterShutdownAction(async () =>
			{
				await this.DisconnectAsync();
			});
		}

		public event EventHandler InitiateShutdownReceived;

		public event EventHandler Reconnected;

		public event EventHandler<Models.ReloadConfigEventArgs> ReloadConfigReceived;

		public event EventHandler ReloadProviderConfigReceived;

		public event EventHandler ReloadGlobalConfigReceived;

		/// <summary>
		/// Stays null or empty until the first "connected" message; later messages overwrite it.
		/// </summary>
		public string ConnectionId { get; private set; }

		public async Task InitialiseAsync()
		{
			// A second call would build a new connection and register every handler again, so it
			// breaks into an attached debugger and throws instead.
			if (this.connection != null)
			{
				if (System.Diagnostics.Debugger.IsAttached)
				{
					System.Diagnostics.Debugger.Break();
				}

				throw new InvalidOperationException($"SignalRHubService::{nameof(this.InitialiseAsync)} called with existing connection");
			}

			string baseUrl = $"http://localhost:{DesktopServerPort}";

			this.connection = new HubConnectionBuilder().WithUrl(
					baseUrl + "/internalcallbacks",
					httpConnectionOptions =>
					{
						// Sends the current user's default credentials when the hub is contacted.
						httpConnectionOptions.UseDefaultCredentials = true;
					})
				.ConfigureLogging(logging =>
				{
					// Replaces the client's default logging providers with NLog at Trace level and
					// keeps structured message properties.
					logging.ClearProviders();
					logging.SetMinimumLevel(LogLevel.Trace);
					logging.AddNLog(new NLogProviderOptions
					{
						CaptureMessageProperties = true
					});
				})
				.Build();

			// The helper returns seconds, so a value of 30 becomes a 30-second TimeSpan.
			TimeSpan serverTimeout = TimeSpan.FromSeconds(this.internalSignalRTimeoutHelperService.GetServerTimeoutInSeconds());

			TimeSpan keepAliveInterval = TimeSpan.FromSeconds(this.internalSignalRTimeoutHelperService.GetKeepAliveInternalInSeconds());

			TimeSpan handshakeTimeout = TimeSpan.FromSeconds(this.internalSignalRTimeoutHelperService.GetHandshakeTimeoutInSeconds());

			NativeDiagnostics.Log($"Read ServerTimeout: {serverTimeout.TotalSeconds} seconds. KeepAliveInterval: {keepAliveInterval.TotalSeconds} seconds. HandshakeTimeout: {handshakeTimeout.TotalSeconds} seconds.");

			// ServerTimeout is how long the client waits without hearing from the server before it
			// treats the connection as lost and raises Closed with an exception.
			this.connection.ServerTimeout = serverTimeout;
			this.connection.HandshakeTimeout = handshakeTimeout;

			// The server sends its connection id on each connect. A first message "a" finds
			// ConnectionId empty, so no event is raised; a later message "b" finds "a" there and
			// raises Reconnected.
			this.connection.On<string>("connected", connectionId =>
			{
				bool isReconnect = !string.IsNullOrEmpty(this.ConnectionId);
				this.ConnectionId = connectionId;

				NativeDiagnostics.Log($"Received connected message with connectionId {this.ConnectionId} from server {baseUrl}");

				if (isReconnect)
				{
					this.Reconnected?.Invoke(this, EventArgs.Empty);
				}
			});

			// Convert.ToUInt16 throws for a port outside 0 to 65535, and the alarm callback is
			// then not reached.
			this.connection.On<WebAPI.DesktopServer.AlarmRaisedDto>("AlarmRaised", async dto => { await this.callbackHubService.AlarmRaisedAsync(dto.Host, Convert.ToUInt16(dto.Port)); });

			this.connection.On<WebAPI.DesktopServer.ConfigReloadRequiredDto>("ConfigReloadRequired", (dto) =>
			{
				// Only the ForceTopologyChange flag is passed on to subscribers.
				this.ReloadConfigReceived?.Invoke(this, new Models.ReloadConfigEventArgs(dto.ForceTopologyChange));
			});

			this.connection.On("ProviderConfigReloadRequired", () =>
			{
				// Subscribers receive null event args here, not EventArgs.Empty, and the same
				// holds for the global reload below.
				this.ReloadProviderConfigReceived?.Invoke(this, null);
			});

			this.connection.On("GlobalConfigReloadRequired", () =>
			{
				this.ReloadGlobalConfigReceived?.Invoke(this, null);
			});

			this.connection.On<WebAPI.DesktopServer.GlobalSourceDefinitionAddedDto>("GlobalSourceDefinitionAdded", async (dto) =>
			{
				// Each global source, banner and favourite handler call in this method passes
				// false as the second argument.
				await this.globalSourceDefinitionUpdateHandler.ProcessAddedGlobalSourceDefinitionAsync(dto.SourceDefinitionDatabaseId, false);
			});

			this.connection.On<WebAPI.DesktopServer.GlobalSourceDefinitionUpdatedDto>("GlobalSourceDefinitionUpdated", async (dto) =>
			{
				await this.globalSourceDefinitionUpdateHandler.ProcessUpdatedGlobalSourceDefinitionAsync(dto.SourceDefinitionDatabaseId, false);
			});

			this.connection.On<WebAPI.DesktopServer.GlobalSourceDefinitionDeletedDto>("GlobalSourceDefinitionDeleted", async (dto) =>
			{
				// Deletions carry a definition Guid instead of the database id string used for
				// additions and updates.
				await this.globalSourceDefinitionUpdateHandler.ProcessDeletedGlobalSourceDefinitionAsync(dto.SourceDefinitionId, false);
			});

			this.connection.On("InitiateShutdown", () =>
			{
				this.InitiateShutdownReceived?.Invoke(this, EventArgs.Empty);
			});

			// These three hub method names end in "Dto", so the server must send exactly these
			// names.
			this.connection.On<WebAPI.DesktopServer.TemplateAddedByAnotherWallDto>("TemplateAddedByAnotherWallDto", async (dto) =>
			{
				await this.wallTemplateService.TemplateAddedByAnotherWallAsync(dto.TemplateId);
			});

			this.connection.On<WebAPI.DesktopServer.TemplateUpdatedByAnotherWallDto>("TemplateUpdatedByAnotherWallDto", async (dto) =>
			{
				await this.wallTemplateService.TemplateUpdatedByAnotherWallAsync(dto.TemplateId);
			});

			this.connection.On<WebAPI.DesktopServer.TemplateDeletedByAnotherWallDto>("TemplateDeletedByAnotherWallDto", async dto =>
			{
				await this.wallTemplateService.TemplateDeletedByAnotherWallAsync(dto.TemplateId);
			});

						this.connection.On<WebAPI.DesktopServer.GlobalBannerDefinitionAddedDto>("GlobalBannerDefinitionAdded", async (dto) =>
			{
				await this.globalBannerDefinitionUpdateHandler.ProcessAddedGlobalBannerDefinitionAsync(dto.BannerDefinitionDatabaseId, false);
			});

			this.connection.On<WebAPI.DesktopServer.GlobalBannerDefinitionUpdatedDto>("GlobalBannerDefinitionUpdated", async (dto) =>
			{
				await this.globalBannerDefinitionUpdateHandler.ProcessUpdatedGlobalBannerDefinitionAsync(dto.BannerDefinitionDatabaseId, false);
			});

			this.connection.On<WebAPI.DesktopServer.GlobalBannerDefinitionDeletedDto>("GlobalBannerDefinitionDeleted", async (dto) =>
			{
				await this.globalBannerDefinitionUpdateHandler.ProcessDeletedGlobalBannerDefinitionAsync(dto.BannerDefinitionId, false);
			});

			this.connection.On<WebAPI.DesktopServer.GlobalFavouriteDefinitionAddedDto>("GlobalFavouriteDefinitionAdded", async (dto) =>
			{
				await this.globalFavouriteDefinitionUpdateHandler.ProcessAddedGlobalFavouriteDefinitionAsync(dto.FavouriteDefinitionId, false);
			});

			this.connection.On<WebAPI.DesktopServer.GlobalFavouriteDefinitionDeletedDto>("GlobalFavouriteDefinitionDeleted", async (dto) =>
			{
				await this.globalFavouriteDefinitionUpdateHandler.ProcessDeletedGlobalFavouriteDefinitionAsync(dto.FavouriteDefinitionId, false);
			});

			try
			{
				// SetWallId can only be invoked on a started connection, so the order of these two
				// calls matters.
				await this.connection.StartAsync();
				await this.connection.InvokeAsync("SetWallId", this.wallIdProvider.WallId);
			}
			catch (Exception e)
			{
				// A failure in either start or SetWallId is logged, shown to the user with
				// translated text plus the exception message, and rethrown as
				// AbortApplicationStartupException with the original exception kept as the inner
				// exception.
				NativeDiagnostics.Exception(e, nameof(this.InitialiseAsync));

				NativeDiagnostics.Log("Failed to connect to Desktop Server SignalR server");

				string textPart = this.translate.Element("Server", "0011", "Failed to connect to Desktop Server");
				string titlePart = this.translate.Element("Server", "0001", "WallControl 10 Server Error");

				this.messageBoxWrapper.Show(textPart + Environment.NewLine + e.Message, titlePart, MessageBoxButton.OK, MessageBoxImage.Hand);

				throw new AbortApplicationStartupException("Failed to connect to Desktop Server", e);
			}

			// The Closed handler is attached only after a successful start, so a failed startup
			// never reaches the reconnect logic.
			this.connection.Closed += this.ConnectionOnClosed;
		}

		/// <summary>
		/// A null exception means the connection was closed on purpose, for example by DisposeAsync
		/// in DisconnectAsync, so nothing is done.
		/// </summary>
		private async Task ConnectionOnClosed(Exception exception)
		{
			if (exception == null)
			{
				return;
			}

			NativeDiagnostics.Exception(exception, nameof(this.ConnectionOnClosed));

			NativeDiagnostics.Log($"Wall > Desktop Server SignalR client connection closed, exception: {exception.Message}, inner exception: {exception.InnerException?.Message}");

			try
			{
				// One attempt that reuses the same connection and its handlers and repeats the
				// start then SetWallId order. The success line is logged before SetWallId runs,
				// and the server's next "connected" message raises Reconnected.
				await this.connection.StartAsync();
				NativeDiagnostics.Log("Successfully reconnected to Desktop Server");
				await this.connection.InvokeAsync("SetWallId", this.wallIdProvider.WallId);
			}
			catch (Exception reconnectException)
			{
				NativeDiagnostics.Exception(reconnectException, nameof(this.ConnectionOnClosed));

				if (System.Diagnostics.Debugger.IsAttached)
				{
					System.Diagnostics.Debugger.Break();
				}

				NativeDiagnostics.Log("FATAL: Wall failed to reconnect to Desktop Server, shutting down");

				// Any failure of that single attempt ends in a full shutdown through the lazily
				// resolved service, with no further retries.
				await this.shutdownService.Value.PerformShutdownAsync();
			}
		}

		public async Task DisconnectAsync()
		{
			// After the first call the field is null, so later calls do nothing. Clearing it also
			// lets InitialiseAsync pass its guard again.
			if (this.connection != null)
			{
				await this.connection.DisposeAsync();
				this.connection = null;
			}
		}
	}
}
