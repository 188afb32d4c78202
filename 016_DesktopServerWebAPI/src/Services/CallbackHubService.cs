/*
 * Pushes server-side events to every client connected to CallbackHub over SignalR. Each public
 * method builds a transfer object, using the injected translators where a domain model must be
 * converted, and hands ClientsSafe a delegate that sends it under a fixed event name. The hub
 * context is held in a static field filled by SetHubContext, so it is shared by all instances.
 * Until it is set, every broadcast is skipped silently. ServerTopologyChangedAsync also reads the
 * wall repository, so topology messages carry the walls known at send time.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DesktopServer.Core.Interface.Services;
using DesktopServer.Domain.Models;
using DesktopServer.WebAPI.Hubs;
using DesktopServer.WebAPI.Interface.Models;
using DesktopServer.WebAPI.Interface.Models.SignalR;
using DesktopServer.WebAPI.Interface.Services;
using DesktopServer.WebAPI.Models.SignalR;
using DesktopServer.WebAPI.Translators;
using Microsoft.AspNetCore.SignalR;

namespace DesktopServer.WebAPI.Services
{
    public class CallbackHubService : ICallbackHubService
    {
        private readonly IScreenTranslator screenTranslator;

        private readonly IServerTopologyTranslator serverTopologyTranslator;
        private readonly IWallRepository wallRepository;
        private readonly IWallTranslator wallTranslator;

        /// <summary>
        /// Static rather than injected, so every instance, including ones built before
        /// SetHubContext runs, sees the same context. Null until SetHubContext is called.
        /// </summary>
        private static IHubContext<CallbackHub> callbackHubContext;

        /// <summary>
        /// The hub context is not a constructor dependency; it arrives separately through
        /// SetHubContext.
        /// </summary>
        public CallbackHubService(IScreenTranslator screenTranslator, IServerTopologyTranslator serverTopologyTranslator,
            IWallRepository wallRepository, IWallTranslator wallTranslator)
        {
            this.screenTranslator = screenTranslator;
            this.serverTopologyTranslator = serverTopologyTranslator;
            this.wallRepository = wallRepository;
            this.wallTranslator = wallTranslator;
        }

        /// <summary>
        /// Replaces the context for all instances at once. Passing null makes every later broadcast
        /// a silent no-op again, because ClientsSafe checks for null.
        /// </summary>
        internal static void SetHubContext(IHubContext<CallbackHub> newCallbackHubContext)
        {
            callbackHubContext = newCallbackHubContext;
        }

        /// <inheritdoc />
        public async Task AlarmRaisedAsync(string host, ushort port)
        {
            var alarmRaisedDto = new AlarmRaisedDto
            {
                Host = host,
                Port = port
            };

            // The event name string is what clients subscribe to, so renaming it breaks their
            // handlers even though the code still compiles.
            await ClientsSafe(clients => clients.All.SendAsync("AlarmRaised", alarmRaisedDto));
        }

        /// <inheritdoc />
        public async Task DisplayControlMemoryOptionsChangedAsync(DisplayControlMemoryOptionsChangedDto dto)
        {
            await ClientsSafe(clients =>
                clients.All.SendAsync("DisplayControlMemoryOptionsChanged", dto));
        }

        /// <inheritdoc />
        public async Task DisplayControlPowerLevelsChangedAsync(DisplayControlPowerLevelsChangedDto dto)
        {
            await ClientsSafe(clients =>
                clients.All.SendAsync("DisplayControlPowerLevelsChanged", dto));
        }

        /// <inheritdoc />
        public async Task DisplayControlBrightnessChangedAsync(DisplayControlBrightnessChangedDto dto)
        {
            await ClientsSafe(clients =>
                clients.All.SendAsync("DisplayControlBrightnessChanged", dto));
        }

        /// <inheritdoc />
        public async Task DisplayControlContrastChangedAsync(DisplayControlContrastChangedDto dto)
        {
            await ClientsSafe(clients =>
                clients.All.SendAsync("DisplayControlContrastChanged", dto));
        }

        /// <inheritdoc />
        public async Task DisplayControlPowerStatesChangedAsync(DisplayControlPowerStatesChangedDto dto)
        {
            await ClientsSafe(clients =>
                clients.All.SendAsync("DisplayControlPowerStatesChanged", dto));
        }

        /// <inheritdoc />
        public async Task ScreenChangedAsync(Screen screen)
        {
            // The domain Screen is never sent directly; clients receive only the translated form
            // wrapped in ScreenChangedDto.
            var translatedScreen = screenTranslator.TranslateScreenToDto(screen);

            var screenChangedDto = new ScreenChangedDto
            {
                Screen = translatedScreen
            };

            await ClientsSafe(clients =>
                clients.All.SendAsync("ScreenChanged", screenChangedDto));
        }

        /// <inheritdoc />
        public async Task ServerTopologyChangedAsync(ServerTopology serverTopology)
        {
            // The translated topology's wall list is not kept; it is overwritten below with walls
            // from the repository.
            var translatedServerTopology = serverTopologyTranslator.TranslateServerTopologyToDto(serverTopology);

            // ToList takes a snapshot of the repository at this moment, so the message lists the
            // walls present when the event is raised, translated one by one.
            var translatedWalls = wallRepository.Walls
                .Select(w => wallTranslator.TranslateWallToDto(w))
                .ToList();

            translatedServerTopology.Walls = translatedWalls;

            var serverTopologyChangedDto = new ServerTopologyChangedDto
            {
                ServerTopology = translatedServerTopology
            };

            await ClientsSafe(clients =>
                clients.All.SendAsync("ServerTopologyChanged", serverTopologyChangedDto));
        }

        /// <inheritdoc />
        public async Task WallAddedAsync(IWall wall)
        {
            var translatedWall = wallTranslator.TranslateWallToDto(wall);

            var wallUpdatedDto = new WallAddedDto
            {
                AddedWall = translatedWall
            };

            await ClientsSafe(clients =>
                clients.All.SendAsync("WallAdded", wallUpdatedDto));
        }

        /// <inheritdoc />
        public async Task WallUpdatedAsync(IWall wall)
        {
            var translatedWall = wallTranslator.TranslateWallToDto(wall);

            var wallUpdatedDto = new WallUpdatedDto
            {
                UpdatedWall = translatedWall
            };

            await ClientsSafe(clients =>
                clients.All.SendAsync("WallUpdated", wallUpdatedDto));
        }

        /// <inheritdoc />
        public async Task WallDeletedAsync(IWall wall)
        {
            // Only the Id is sent, so no translation is needed. The wall must not be null, or this
            // line throws before any broadcast is attempted.
            var wallDeletedDto = new WallDeletedDto
            {
                WallId = wall.Id
            };

            await ClientsSafe(clients =>
                clients.All.SendAsync("WallDeleted", wallDeletedDto));
        }

        /// <summary>
        /// The parameter is the send action, not a client list. With no context it is never
        /// invoked, any DTO already built is dropped, and an already completed Task&lt;bool&gt; is
        /// returned as a plain Task, so callers' awaits finish at once.
        /// </summary>
        private static Task ClientsSafe(Func<IHubClients, Task> clients)
        {
            if (callbackHubContext == null)
                return Task.FromResult(true);

            return clients(callbackHubContext.Clients);
        }
    }
}
