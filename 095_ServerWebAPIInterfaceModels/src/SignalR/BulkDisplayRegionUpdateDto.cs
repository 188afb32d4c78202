/*
 * Batches several display region updates into one payload list.
 */
using System.Collections.Generic;

namespace Server.WebAPI.Interface.Models.SignalR
{
    public class BulkDisplayRegionUpdateDto
    {
        public List<DisplayRegionUpdateDto> DisplayRegionUpdates { get; set; }
    }
}
