/*
 * Layout copy of an OSD: its id and its text, font and background-position settings, with no live
 * instance.
 */
namespace Server.Domain.Models.Layouts
{
    using System;

    public class LayoutOsdModel
    {
        public Guid OsdId { get; set; }

        public LayoutOsdText TextSettings { get; set; }

        public LayoutOsdFont FontSettings { get; set; }

        public LayoutOsdBackgroundPosition BackgroundPositionSettings { get; set; }
    }
}
