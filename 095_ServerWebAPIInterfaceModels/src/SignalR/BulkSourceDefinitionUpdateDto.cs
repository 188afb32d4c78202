/*
 * Batches several source definition update payloads into a single list.
 */
using System.Collections.Generic;

namespace Server.WebAPI.Interface.Models.SignalR
{
    public class BulkSourceDefinitionUpdateDto
    {
        public List<SourceDefinitionUpdatedDto> SourceDefinitionUpdates { get; set; }
    }
}
