/*
 * Sets this variant's build options: one condition expression that selects documentation content
 * for general output, another for PDF output, and a list of provider assemblies to exclude.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Models
{
    [XmlType("BuildSpecificationQUABEFEN")]
    public class BuildSpecification : BuildSpecificationBase
    {
        /// <summary>
        /// The general expression adds a third exclusion, Default.PDFCover, which the PDF
        /// expression leaves out.
        /// </summary>
        public override string DocumentationConditionTagExpression { get; set; } = "include[(Default.OEM_QUABEFEN) and not (Default.Quant) and not (Default.PDFCover)]";

        public override string DocumentationConditionTagExpressionPDF { get; set; } = "include[(Default.OEM_QUABEFEN) and not (Default.Quant)]";

        /// <summary>
        /// The list is created once per instance and exposed without a setter, though callers can
        /// still add to or remove from it.
        /// </summary>
        public override List<ExcludedProviderDllAssembly> ExcludedProviderDllAssemblies { get; } = new List<ExcludedProviderDllAssembly>()
        {
            new ExcludedProviderDllAssembly("Server.Provider.Quant.dll")
        };
    }
}
