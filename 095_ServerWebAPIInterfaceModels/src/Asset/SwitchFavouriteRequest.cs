/*
 * Names a favourite definition to switch a display region to.
 */
using System;

namespace Server.WebAPI.Interface.Models.Asset
{
    public class SwitchFavouriteRequest
    {
        public Guid FavouriteDefinitionId { get; set; }
        public Guid DisplayRegionId { get; set; }
    }
}
