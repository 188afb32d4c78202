/*
 * Base for sources linked to a parent source by its Guid.
 */
using System;

namespace Shared.Data.Models.Sources
{
    public abstract class ChildSourceBase : SourceBase
    {
        public Guid ParentSourceId { get; set; }
    }
}
