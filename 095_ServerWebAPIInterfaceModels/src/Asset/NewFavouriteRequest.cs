/*
 * Requests opening a favourite definition in a given area or in its own internal area, optionally
 * locked to a named region.
 */
using Server.WebAPI.Interface.Models.Primitives;
using System;

namespace Server.WebAPI.Interface.Models.Asset
{
    public class NewFavouriteRequest
    {
        /// <summary>
        /// Defaults to -1 when the caller sets no value.
        /// </summary>
        public int CliId { get; set; } = -1;
        public Guid FavouriteDefinitionId { get; set; }
        public RectangleDto OpenArea { get; set; }
        public bool UseFavouriteInternalArea { get; set; }
        public bool LockToRegion { get; set; }
        public string RegionName { get; set; }
    }
}
