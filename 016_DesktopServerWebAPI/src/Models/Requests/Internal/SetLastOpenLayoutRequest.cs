/*
 * Internal request body carrying a single LayoutId Guid to record.
 */
using System;

namespace DesktopServer.WebAPI.Models.Requests.Internal
{
    public class SetLastOpenLayoutRequest
    {
        public Guid LayoutId { get; set; }
    }
}
