/*
 * Internal SignalR payload naming a deleted favourite definition by its Guid.
 */
using System;

namespace DesktopServer.WebAPI.Models.SignalR.Internal
{
    public class GlobalFavouriteDefinitionDeletedDto
    {
        public Guid FavouriteDefinitionId { get; set; }
    }
}
