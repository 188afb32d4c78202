/*
 * Fields every source shares: string and Guid ids, name, tags, location tag, optional wall id,
 * update time and defaults.
 */
using Shared.Data.Models.Sources.Defaults.Interface;
using System;
using System.Collections.Generic;

namespace Shared.Data.Models.Sources
{
    public abstract class SourceBase
    {
        public string Id { get; set; }
        public System.Guid SourceId { get; set; }
        public bool IsTransient { get; set; }
        public string Name { get; set; }
        public List<Tag> Tags { get; set; }
        public Tag LocationTag { get; set; }
        public Guid? WallId { get; set; }
        public System.DateTime LastUpdated { get; set; }
        /// <summary>
        /// Typed as the interface, so any ISourceDefaultsDb implementation can sit here.
        /// </summary>
        public ISourceDefaultsDb Defaults { get; set; }
    }
}
