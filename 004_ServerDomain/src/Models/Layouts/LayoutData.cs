/*
 * Stored layout record: id, owning wall id, last update time, name and an Xml string.
 */
namespace Server.Domain.Models.Layouts
{
    using System;

    public class LayoutData
    {
        public string Id { get; set; }

        public Guid WallId { get; set; }

        public DateTime LastUpdated { get; set; }

        public string Name { get; set; }

        public string Xml { get; set; }
    }
}
