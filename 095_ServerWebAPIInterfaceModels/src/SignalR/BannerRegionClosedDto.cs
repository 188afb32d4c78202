/*
 * Reports a closed banner region by its id, with a fixed static Description label.
 */
using System;

namespace Server.WebAPI.Interface.Models.SignalR
{
    public class BannerRegionClosedDto
    {
        public static string Description => "BannerRegionClosed";

        public Guid BannerRegionId { get; set; }
    }
}
