/*
 * Builds the topology DTO from the desktop bounds and from each display group and screen,
 * translated one at a time. Walls come from the injected wall repository, not from the
 * ServerTopology argument, so the wall list shows whatever the repository holds when the
 * translation runs.
 */
using DesktopServer.Core.Interface.Services;
using DesktopServer.Domain.Models;
using DesktopServer.WebAPI.Interface.Models;
using DesktopServer.WebAPI.Interface.Models.Primitives;
using System.Linq;

namespace DesktopServer.WebAPI.Translators
{
    internal sealed class ServerTopologyTranslator : IServerTopologyTranslator
    {
        private readonly IDisplayGroupTranslator displayGroupTranslator;
        private readonly IScreenTranslator screenTranslator;
        /// <summary>
        /// The only source of the Walls list; the topology argument is not read for walls.
        /// </summary>
        private readonly IWallRepository wallRepository;
        private readonly IWallTranslator wallTranslator;

        public ServerTopologyTranslator(
            IDisplayGroupTranslator displayGroupTranslator,
            IScreenTranslator screenTranslator,
            IWallRepository wallRepository,
            IWallTranslator wallTranslator)
        {
            this.displayGroupTranslator = displayGroupTranslator;
            this.screenTranslator = screenTranslator;
            this.wallRepository = wallRepository;
            this.wallTranslator = wallTranslator;
        }

        /// <summary>
        /// ToList makes each list a snapshot, so the DTO does not hold lazy queries that would run
        /// the translators again every time it is enumerated.
        /// </summary>
        public ServerTopologyDto TranslateServerTopologyToDto(ServerTopology serverTopology)
        {
			return new ServerTopologyDto
			{
				DesktopBounds = new RectangleDto(serverTopology.DesktopBounds),
				DisplayGroups = serverTopology.DisplayGroups.Select(d => displayGroupTranslator.TranslateDisplayGroupToDto(d)).ToList(),
				Screens = serverTopology.Screens.Select(s => screenTranslator.TranslateScreenToDto(s)).ToList(),
				Walls = wallRepository.Walls.Select(w => wallTranslator.TranslateWallToDto(w)).ToList(),
			};
        }
    }
}
