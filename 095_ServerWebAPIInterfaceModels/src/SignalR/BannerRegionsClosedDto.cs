/*
 * Lists the ids of several closed banner regions at once, with a static Description label.
 */
using System;
using System.Collections.Generic;

namespace Server.WebAPI.Interface.Models.SignalR
{
    public class BannerRegionsClosedDto
    {
        public static string Description => "BannerRegionsClosed";

        public List<Guid> BannerRegionsId { get; set; }
    }
}
