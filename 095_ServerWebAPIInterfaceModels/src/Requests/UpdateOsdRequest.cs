/*
 * Updates an OSD, by Guid, with new text, font and background-position parts.
 */
using Server.WebAPI.Interface.Models.Osd;
using System;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class UpdateOsdRequest
    {
        public Guid OsdId { get; set; }
        /// <summary>
        /// This property always returns true and has no setter, so the request describes only
        /// text-based OSDs.
        /// </summary>
        public bool IsTextBasedOsd => true;
        public OsdTextDto TextDto { get; set; }
        public OsdFontDto FontDto { get; set; }
        public OsdBackgroundPositionDto BackgroundPositionDto { get; set; }
    }
}
