using Shared.Data.Models.Sources.Defaults.Enum;
using System.Collections.Generic;

namespace Shared.Data.Models.Sources.Defaults.Interface
{
    public interface ISourceDefaultsDb
    {
        /// <summary>
        /// Map of Property Type to Property Value.
        /// </summary>
        Dictionary<DefaultTypesDb, IPropertyDefaultDb> Defaults { get; set; }
    }
}
