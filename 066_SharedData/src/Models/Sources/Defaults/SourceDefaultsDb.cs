using Shared.Data.Models.Sources.Defaults.Enum;
using Shared.Data.Models.Sources.Defaults.Interface;
using System.Collections.Generic;

namespace Shared.Data.Models.Sources.Defaults
{
    /// <summary>
    /// Class <c>SourceDefaultsDb</c> stores all the configurable default settings of a source.
    /// </summary>
    public class SourceDefaultsDb : ISourceDefaultsDb
    {
        /// <summary>
        /// Map of Property Type to Property Value.
        /// </summary>
        public Dictionary<DefaultTypesDb, IPropertyDefaultDb> Defaults { get; set; }

        public SourceDefaultsDb()
        {
            Defaults = new Dictionary<DefaultTypesDb, IPropertyDefaultDb>();
        }
    }
}
