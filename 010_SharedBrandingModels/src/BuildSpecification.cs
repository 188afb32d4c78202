/*
 * Build-time settings for this branding, serialized under its own XML type name. Nothing is
 * excluded from provider DLLs, and two condition-tag expressions select documentation content for
 * the regular and PDF outputs.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Models
{
    [XmlType("BuildSpecificationTaltavik")]
    public class BuildSpecification : BuildSpecificationBase
    {
        /// <summary>
        /// Getter-only and initialised empty, so callers can only change the list's contents, never
        /// replace it.
        /// </summary>
        public override List<ExcludedProviderDllAssembly> ExcludedProviderDllAssemblies { get; } = new List<ExcludedProviderDllAssembly>();

        /// <summary>
        /// Unlike the PDF expression below, this one also rules out content tagged PDFCover.
        /// </summary>
        public override string DocumentationConditionTagExpression { get; set; } = "include[(Default.OEM_Taltavik or Default.Quant) and not (Default.PDFCover)]";

        public override string DocumentationConditionTagExpressionPDF { get; set; } = "include[Default.OEM_Taltavik or Default.Quant]";
    }
}
