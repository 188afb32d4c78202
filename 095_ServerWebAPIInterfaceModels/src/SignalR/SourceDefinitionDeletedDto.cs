/*
 * Identifies a deleted source definition only by its Guid.
 */
using System;

namespace Server.WebAPI.Interface.Models.SignalR
{
    public class SourceDefinitionDeletedDto
    {
        public Guid DeletedSourceDefinitionId { get; set; }
    }
}
