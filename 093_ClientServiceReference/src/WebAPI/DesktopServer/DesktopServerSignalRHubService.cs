/*
 * Keeps one SignalR client connection to the desktop server's "/callbacks" hub and turns its push
 * messages into .NET events. InitialiseAsync builds the connection and registers one handler per
 * hub message. Each handler passes the DTO payload through an injected translator and raises the
 * matching event, and then the connection is started. The Connected flag tracks the link and
 * raises ConnectionStateChanged when it flips. After a close with an error, the Closed handler
 * keeps restarting the same connection until it is connected or DisconnectAsync has cleared it.
 * InitialiseAsync can succeed only once until DisconnectAsync runs.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Client.Core.Interface.Services;
using Client.Domain.Models;
using Client.ServiceReference.Enums;
using Client.ServiceReference.EventArgsModels;
using Client.ServiceReference.Exceptions;
using Client.ServiceReference.Translators;
using Diagnostics.Logging;
using Microsoft.AspNetCore.Http.Connections.Client;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Logging;
using NLog.Extensions.Logging;

namespace Client.ServiceReference.WebAPI.DesktopServer
{
    public class DesktopServerSignalRHubService : IDesktopServerSignalRHubService
    {
        /// <summary>
        /// Raised only when Connected actually changes value, carrying Connected or Disconnected.
        /// </summary>
        public event EventHandler<CallbackClientConnectionStateChangedEventArgs> ConnectionStateChanged;
        /// <summary>
        /// Each display-control event below is raised once per hub message with a list holding one
        /// translated model per entry in that message, so a message with no entries still raises
        /// the event with an empty list.
        /// </summary>
        public event EventHandler<DisplayMemoryChangedEventArgs> DisplayMemoryChanged;
        public event EventHandler<PowerLevelChangedEventArgs> PowerLevelChanged;
        public event EventHandler<PowerStateChangedEventArgs> PowerStateChanged;
        public event EventHandler<BrightnessChangedEventArgs> BrightnessChanged;
        public event EventHandler<ContrastChangedEventArgs> ContrastChanged;
        public event EventHandler<ScreenChangedEventArgs> ScreenChanged;
        /// <summary>
        /// Raised with a single topology model translated from the message's ServerTopology.
        /// </summary>
        public event EventHandler<ServerTopologyChangedEventArgs> ServerTopologyChanged;
        /// <summary>
        /// WallAdded and WallUpdated share one args type, and both carry a wall produced by the
        /// same wall translator.
        /// </summary>
        public event EventHandler<WallCallbackEventArgs> WallAdded;
        public event EventHandler<WallCallbackEventArgs> WallUpdated;
        /// <summary>
        /// Carries only the wall id from the message; nothing is translated.
        /// </summary>
        public event EventHandler<WallDeletedEventArgs> WallDeleted;

        private readonly IDisplayControlPowerLevelTranslator displayControlPowerLevelTranslator;
        private readonly IDisplayControlPowerStateTranslator displayControlPowerStateTranslator;
        private readonly IDisplayMemorySlotTranslator displayMemorySlotTranslator;
        private readonly IDisplayBrightnessTranslator displayBrightnessTranslator;
        private readonly IDisplayContrastTranslator displayContrastTranslator;
        private readonly ILocalNotificationService localNotificationService;
        private readonly IServerTopologyTranslator serverTopologyTranslator;
        private readonly IWallTranslator wallTranslator;

        /// <summary>
        /// Null before InitialiseAsync and after DisconnectAsync; both the re-initialise guard and
        /// the reconnect loop test it.
        /// </summary>
        private HubConnection connection;

        private bool connected;
        public bool Connected
        {
            get => connected;
            // Assigning the current value returns early, so repeated false or true assignments
            // raise no event.
            private set
            {
                if (connected == value)
                {
                    return;
                }

                connected = value;
                ConnectionStateChanged?.Invoke(this,
                    new CallbackClientConnectionStateChangedEventArgs(
                        connected ? CallbackClientConnectionState.Connected : CallbackClientConnectionState.Disconnected));
            }
        }

        public DesktopServerSignalRHubService(IDisplayControlPowerLevelTranslator displayControlPowerLevelTranslator,
            IDisplayControlPowerStateTranslator displayControlPowerStateTranslator,
            IDisplayMemorySlotTranslator displayMemorySlotTranslator,
            IDisplayBrightnessTranslator displayBrightnessTranslator,
            IDisplayContrastTranslator displayContrastTranslator,
            ILocalNotificationService localNotificationService,
            IServerTopologyTranslator serverTopologyTranslator,
            IWallTranslator wallTranslator)
        {
            this.displayControlPowerLevelTranslator = displayControlPowerLevelTranslator;
            this.displayControlPowerStateTranslator = displayControlPowerStateTranslator;
            this.displayMemorySlotTranslator = displayMemorySlotTranslator;
            this.displayBrightnessTranslator = displayBrightnessTranslator;
            this.displayContrastTranslator = displayContrastTranslator;
            this.localNotificationService = localNotificationService;
            this.serverTopologyTranslator = serverTopologyTranslator;
            this.wallTranslator = wallTranslator;
        }

        public async Task InitialiseAsync(string baseUrl)
        {
            // The field is assigned before StartAsync, so a connection object is left behind even
            // when a start failed; DisconnectAsync must clear it before this method can run again.
            if (connection != null)
            {
                // Pauses an attached debugger before the throw; without a debugger only the
                // exception is raised.
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
                throw new InvalidOperationException("DesktopServerSignalRHubService::InitialiseAsync " +
                                                    $"called with existing connection");
            }

            connection = new HubConnectionBuilder()
                .WithUrl(
                    baseUrl + "/callbacks",
                    httpConnectionOptions =>
                    {
#pragma warning disable CAC001 // Use 'SetPreferredHttpVersion' passing 'HttpVersion.Version11' to add support for HTTP/2 RFC 7540 spec. Defaults to HTTP/1.1 RFC 2616 which does not multiplex requests.
                        // Sends the current user's default credentials with the negotiate and
                        // transport requests.
                        httpConnectionOptions.UseDefaultCredentials = true;
#pragma warning restore CAC001 // Use 'SetPreferredHttpVersion' passing 'HttpVersion.Version11' to add support for HTTP/2 RFC 7540 spec. Defaults to HTTP/1.1 RFC 2616 which does not multiplex requests.
                    })
                .ConfigureLogging(logging =>
                {
                    // Replaces the default providers so the client's own transport logging goes
                    // only to NLog, at every level down to Trace; CaptureMessageProperties keeps
                    // structured message parameters as NLog properties.
                    logging.ClearProviders();
                    logging.SetMinimumLevel(LogLevel.Trace);
                    logging.AddNLog(new NLogProviderOptions
                    {
                        CaptureMessageProperties = true
                    });
                })
                .Build();

            // If nothing arrives from the server for 4 s, the connection closes with an error and
            // ConnectionOnClosed starts reconnecting; the server timeout is twice the 2 s client
            // ping interval.
            connection.ServerTimeout = TimeSpan.FromSeconds(4);
            connection.KeepAliveInterval = TimeSpan.FromSeconds(2);
            // The handshake must complete within 1 s or the start fails.
            connection.HandshakeTimeout = TimeSpan.FromSeconds(1);

            // Wire up the SignalR callbacks for the hub events
            connection.On<AlarmRaisedDto>(
                "AlarmRaised",
                s => { localNotificationService.ShowDiagnosticsSuiteAlarm(s.Host, (ushort)s.Port); });

            connection.On<DisplayControlMemoryOptionsChangedDto>(
                "DisplayControlMemoryOptionsChanged", s =>
                {
                    // Every entry is logged and translated in message order before one event is
                    // raised for the whole batch.
                    var results = new List<DisplayMemorySlot>();
                    foreach (var memoryOptions in s.DisplayMemoryOptions)
                    {
                        NativeDiagnostics.Log(
                            $"Client DisplayMemoryChangedCallback for {memoryOptions.WallId} with slot {memoryOptions.CurrentMemorySlot}");
                        results.Add(displayMemorySlotTranslator.TranslateFromDto(memoryOptions));
                    }

                    DisplayMemoryChanged?.Invoke(this, new DisplayMemoryChangedEventArgs(results));
                });

            connection.On<DisplayControlPowerLevelsChangedDto>(
                "DisplayControlPowerLevelsChanged", s =>
                {
                    var results = new List<DisplayControlPowerLevel>();
                    foreach (var powerStates in s.DisplayControlPowerLevels)
                    {
                        NativeDiagnostics.Log(
                            $"Client PowerStateChangedCallback for {powerStates.WallId} with state {powerStates.CurrentPowerLevel}");
                        results.Add(displayControlPowerLevelTranslator.TranslateFromDto(powerStates));
                    }

                    PowerLevelChanged?.Invoke(this, new PowerLevelChangedEventArgs(results));
                });

            connection.On<DisplayControlPowerStatesChangedDto>(
                "DisplayControlPowerStatesChanged", s =>
                {
                    var results = new List<DisplayControlPowerState>();
                    foreach (var powerStates in s.DisplayControlPowerStates)
                    {
                        NativeDiagnostics.Log(
                            $"Client PowerStateChangedCallback for {powerStates.WallId} with state {powerStates.CurrentPowerState}");
                        // This translator is called through FromDesktopServerDto rather than
                        // TranslateFromDto.
                        results.Add(displayControlPowerStateTranslator.FromDesktopServerDto(powerStates));
                    }

                    PowerStateChanged?.Invoke(this, new PowerStateChangedEventArgs(results));
                });
            
            connection.On<DisplayControlBrightnessChangedDto>(
                "DisplayControlBrightnessChanged", s =>
                {
                    var results = new List<DisplayBrightness>();
                    foreach (var brightness in s.DisplayControlBrightnessLevels)
                    {
                        NativeDiagnostics.Log(
                            $"Client BrightnessChangedCallback for {brightness.WallId} with state {brightness.Brightness}");
                        results.Add(displayBrightnessTranslator.TranslateFromDto(brightness));
                    }

                    BrightnessChanged?.Invoke(this, new BrightnessChangedEventArgs(results));
                });

            connection.On<DisplayControlContrastChangedDto>(
                "DisplayControlContrastChanged", s =>
                {
                    var results = new List<DisplayContrast>();
                    foreach (var contrast in s.DisplayControlContrastLevels)
                    {
                        NativeDiagnostics.Log(
                            $"Client ContrastChangedCallback for {contrast.WallId} with state {contrast.Contrast}");
                        results.Add(displayContrastTranslator.TranslateFromDto(contrast));
                    }

                    ContrastChanged?.Invoke(this, new ContrastChangedEventArgs(results));
                });
            
            connection.On<ScreenChangedDto>("ScreenChanged", s =>
            {
                // The screen payload is passed on as received, without a translator.
                ScreenChanged?.Invoke(this, new ScreenChangedEventArgs(s.Screen));
            });

            connection.On<ServerTopologyChangedDto>("ServerTopologyChanged", s =>
            {
                ServerTopology serverTopology = serverTopologyTranslator.TranslateDtoToServerTopology(s.ServerTopology);
                ServerTopologyChanged?.Invoke(this, new ServerTopologyChangedEventArgs(serverTopology));
            });

            connection.On<WallAddedDto>("WallAdded", s => 
            {
                var wall = wallTranslator.TranslateDtoToWall(s.AddedWall);
                WallAdded?.Invoke(this, new WallCallbackEventArgs(wall));
            });

            connection.On<WallUpdatedDto>("WallUpdated", s => 
            {
                var wall = wallTranslator.TranslateDtoToWall(s.UpdatedWall);
                WallUpdated?.Invoke(this, new WallCallbackEventArgs(wall));
            });

            connection.On<WallDeletedDto>("WallDeleted", s => 
            {
                WallDeleted?.Invoke(this, new WallDeletedEventArgs(s.WallId));
            });

            try
            {
                // All hub handlers are registered before the start, so a message that arrives
                // right after the connection opens already has a handler.
                await connection.StartAsync();
            }
            catch(Exception e)
            {
                // The original exception is only logged; the thrown connection exception is
                // created without it as inner exception.
                NativeDiagnostics.Exception(e, nameof(InitialiseAsync));
                NativeDiagnostics.Log($"Failed to connect to Desktop Server SignalR server");
                // Connected is still false from construction or from DisconnectAsync, so this
                // assignment raises no event.
                Connected = false;
                throw new DesktopServerServiceGeneralConnectionException();
            }
            
            // Reached only after a successful start; the change to true raises
            // ConnectionStateChanged.
            Connected = true;

            // Subscribed only after the first successful start, so a failed initial start never
            // enters the reconnect loop and the caller gets the exception instead.
            connection.Closed += ConnectionOnClosed;
        }

        /// <summary>
        /// SignalR passes a null exception when the close was requested, for example by
        /// DisposeAsync, so only error closes reach the reconnect code.
        /// </summary>
        private async Task ConnectionOnClosed(Exception exception)
        {
            if (exception == null)
            {
                return;
            }

            // Subscribers learn of the drop before any reconnect attempt begins.
            Connected = false;
            NativeDiagnostics.Exception(exception, nameof(ConnectionOnClosed));
            NativeDiagnostics.Log($"Client > Desktop Server SignalR client connection closed, " +
                                  $"exception: {exception?.Message}, inner exception: {exception?.InnerException?.Message}");

            // Attempts run back to back with no wait beyond StartAsync's own time. The loop ends
            // when a start succeeds or when DisconnectAsync has set the field to null.
            do
            {
                NativeDiagnostics.Log($"Client attempting to reconnect to Desktop Server...");
                await ReconnectAsync();
            } while (connection != null && connection.State != HubConnectionState.Connected);
        }

        /// <summary>
        /// Makes a single StartAsync attempt on the existing connection and logs any failure
        /// without rethrowing. Connected stays false, so the loop in ConnectionOnClosed tries
        /// again.
        /// </summary>
        private async Task ReconnectAsync()
        {
            try
            {
                await connection.StartAsync();
                // Runs only after StartAsync returns, so the true value raises the reconnected
                // event.
                Connected = true;
                NativeDiagnostics.Log($"Client successfully reconnected to Desktop Server");
            }
            catch (Exception e)
            {
                NativeDiagnostics.Exception(e, nameof(ReconnectAsync));
                NativeDiagnostics.Log($"Client failed to reconnect to Desktop Server");
            }
        }

        /// <summary>
        /// Disconnect from the Desktop Server hub
        /// </summary>
        public async Task DisconnectAsync()
        {
            if (connection != null)
            {
                // Disposing closes the connection without an error, so ConnectionOnClosed returns
                // early instead of reconnecting.
                await connection.DisposeAsync();
                // Clearing the field lets InitialiseAsync run again and ends a running reconnect
                // loop at its next check.
                connection = null;
                Connected = false;
            }
        }
    }
}
