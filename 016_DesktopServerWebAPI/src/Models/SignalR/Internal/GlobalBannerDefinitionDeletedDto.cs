/*
 * Internal SignalR payload naming a deleted banner definition by its Guid.
 */
using System;

namespace DesktopServer.WebAPI.Models.SignalR.Internal
{
    public class GlobalBannerDefinitionDeletedDto
    {
        public Guid BannerDefinitionId { get; set; }
    }
}
