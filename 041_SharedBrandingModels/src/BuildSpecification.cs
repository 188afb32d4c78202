/*
 * Gives the build specification an XML type name equal to the class name, and an initially empty
 * list of excluded assemblies.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using Shared.Branding.Infrastructure.Models;
using Shared.Branding.Infrastructure.SerializableStringDictionary;

namespace Shared.Branding.Models
{
    [XmlType(nameof(BuildSpecification))]
    public class BuildSpecification : BuildSpecificationBase
    {
        /// <summary>
        /// Get-only, so the same list instance is kept for the object's lifetime and is filled by
        /// adding to it.
        /// </summary>
        public override List<ExcludedProviderDllAssembly> ExcludedProviderDllAssemblies { get; } = new List<ExcludedProviderDllAssembly>();
    }
}
