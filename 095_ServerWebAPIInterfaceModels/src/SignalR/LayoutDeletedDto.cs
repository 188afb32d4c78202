/*
 * Identifies a deleted layout by its Guid alone, without other details.
 */
using System;

namespace Server.WebAPI.Interface.Models.SignalR
{
    public class LayoutDeletedDto
    {
        public Guid DeletedLayoutId { get; set; }
    }
}
