/*
 * Serializable snapshot of a layout: the wall it came from, its windows, banners, applications and
 * grid template, with a method that overwrites one layout's content from another.
 */
using System;
using System.Collections.Generic;

namespace Server.Domain.Models.Layouts
{
    [Serializable]
    public class Layout
    {
        public string Name;

        public string Id;

        public Guid LayoutId;

        public bool AllowOverwrite;
        
        public LayoutOrigin Origin;

        public List<LayoutWindow> Windows;

        public List<LayoutBanner> Banners;

        public List<LayoutApplication> Applications;

        [System.Runtime.Serialization.OptionalField]
        public LayoutTemplate Template;

        /// <summary>
        /// Copies every field except Id and LayoutId, so the receiver keeps its identity; the lists
        /// and nested objects become shared references, not copies.
        /// </summary>
        public void UpdateFromExisting(Layout layout)
        {
            this.Name = layout.Name;
            this.AllowOverwrite = layout.AllowOverwrite;
            this.Origin = layout.Origin;
            this.Windows = layout.Windows;
            this.Banners = layout.Banners;
            this.Applications = layout.Applications;
            this.Template = layout.Template;
        }
    }
}
