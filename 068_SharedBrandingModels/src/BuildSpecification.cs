/*
 * Sets the documentation condition filters for this brand under a brand-specific XML type name.
 */
namespace Shared.Branding.Models
{
    using Shared.Branding.Infrastructure.Models;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [XmlType("BuildSpecificationTELLERA")]
    public class BuildSpecification : BuildSpecificationBase
    {
        /// <summary>
        /// Unlike the PDF expression on 47, this one also excludes PDFCover content.
        /// </summary>
        public override string DocumentationConditionTagExpression { get; set; }
            = @"include[(Default.OEM_TELLERA) and not (Default.Quant) and not (Default.PDFCover)]";
        public override string DocumentationConditionTagExpressionPDF { get; set; }
            = @"include[(Default.OEM_TELLERA) and not (Default.Quant)]";
        /// <summary>
        /// Has no setter and no initializer, so it stays null.
        /// </summary>
        public override List<ExcludedProviderDllAssembly> ExcludedProviderDllAssemblies { get; }
    }

}
