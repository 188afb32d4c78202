/*
 * Exposes a source type's defaults as a table from DefaultTypes key to value; values may be null.
 */
using System.Collections.Generic;

namespace Server.Domain.Models.Defaults.Interface
{
    using Server.Domain.Models.Defaults.Enum;

    public interface ISourceDefaults
    {
        Dictionary<DefaultTypes, IPropertyDefault> Defaults { get; set; }
    }
}
