using Shared.Branding.Infrastructure.Models;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Shared.Branding.Models
{
    /// <summary>
    /// OEM specific data used during the Build phase only
    /// </summary>
    [XmlType("BuildSpecificationMelvorix")]
    public class BuildSpecification : BuildSpecificationBase
    {
        /// <summary>
        /// List of provider dll assemblies to exclude from the installers.
        /// </summary>
        public override List<ExcludedProviderDllAssembly> ExcludedProviderDllAssemblies { get; } = new List<ExcludedProviderDllAssembly> 
        {
            new ExcludedProviderDllAssembly("Server.Provider.Quant.dll")
        };

        /// <summary>
        /// OEM specific documentation condition tag expression for use in HTML documentation.
        /// </summary>
        public override string DocumentationConditionTagExpression { get; set; } = "include[(Default.OEM_Melvorix) and not (Default.Quant) and not (Default.PDFCover)]";

        /// <summary>
        /// OEM specific documentation condition tag expression for use in PDF documentation.
        /// </summary>
        public override string DocumentationConditionTagExpressionPDF { get; set; } = "include[(Default.OEM_Melvorix) and not (Default.Quant)]";
    }
}
