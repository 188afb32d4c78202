/*
 * Looks up a wall colour and a wall icon by name.
 */
using Shared.WallIcons.Models;

namespace Client.WallManagement.Services
{
    public interface IWallResourcesService
    {
    WallColor GetColor(string name);
    WallIcon GetIcon(string name);
    }
}
