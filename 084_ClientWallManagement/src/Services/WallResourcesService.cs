/*
 * Exposes the static WallColors and WallIcons lookups through an instance, so they can be injected
 * as IWallResourcesService.
 */
using Shared.WallIcons.Models;

namespace Client.WallManagement.Services
{
    internal sealed class WallResourcesService : IWallResourcesService
    {
        public WallColor GetColor(string name)
        {
            return WallColors.GetColor(name);
        }

        public WallIcon GetIcon(string name)
        {
            return WallIcons.GetIcon(name);
        }
    }
}
