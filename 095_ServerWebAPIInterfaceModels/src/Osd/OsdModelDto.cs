/*
 * Bundles an OSD's Guid, a text-based flag, and its text, font and background-position parts into
 * one model.
 */
using System;

namespace Server.WebAPI.Interface.Models.Osd
{
    public class OsdModelDto
    {
        public Guid OsdId { get; set; }
        public bool IsTextBasedOsd { get; set; }
        public OsdTextDto TextDto { get; set; }
        public OsdFontDto FontDto { get; set; }
        public OsdBackgroundPositionDto BackgroundPositionDto { get; set; }
    }
}
