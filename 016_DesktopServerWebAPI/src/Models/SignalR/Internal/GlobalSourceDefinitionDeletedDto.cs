/*
 * Internal SignalR payload naming a deleted source definition by its Guid.
 */
using System;

namespace DesktopServer.WebAPI.Models.SignalR.Internal
{
    public class GlobalSourceDefinitionDeletedDto
    {
        public Guid SourceDefinitionId { get; set; }
    }
}
