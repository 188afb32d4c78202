using Shared.Branding.Infrastructure.Models;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Shared.Branding.Models
{
    /// <summary>
    /// Properties relating to the build configuration of the OEM solution.
    /// </summary>
    [XmlType("BuildSpecificationDratefen")]
    public class BuildSpecification : BuildSpecificationBase
    {
        /// <summary>
        /// The assemblies to exclude from the installation of an instance.
        /// </summary>
        public override List<ExcludedProviderDllAssembly> ExcludedProviderDllAssemblies { get; } = new List<ExcludedProviderDllAssembly>();

        //
        // Summary:
        //     The condition documentation tag expression to use for the documentation build.
        public override string DocumentationConditionTagExpression { get; set; } = "include[(Default.OEM_Dratefen or Default.Quant) and not (Default.PDFCover)]";

        //
        // Summary:
        //     The condition documentation tag expression to use for the PDF build.
        public override string DocumentationConditionTagExpressionPDF { get; set; } = "include[Default.OEM_Dratefen or Default.Quant]";
    }
}
