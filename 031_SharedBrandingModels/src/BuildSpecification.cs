/*
 * Build settings whose excluded-assemblies list starts empty and has no setter, so nothing is
 * excluded unless a caller adds items to that list.
 */
#region

using System.Collections.Generic;
using System.Xml.Serialization;
using Shared.Branding.Infrastructure.Models;

#endregion

namespace Shared.Branding.Models
{
    [XmlType("BuildSpecificationDemo")]
    public class BuildSpecification : BuildSpecificationBase
    {
        public override List<ExcludedProviderDllAssembly> ExcludedProviderDllAssemblies { get; } =
            new List<ExcludedProviderDllAssembly>();
    }
}
