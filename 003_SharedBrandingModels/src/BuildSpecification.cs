/*
 * Holds build settings: an empty list of excluded provider assemblies and two documentation
 * condition tag expressions, where only the non-PDF expression also excludes content tagged
 * Default.PDFCover; XmlType gives the type its own XML name.
 */
using Shared.Branding.Infrastructure.Models;

using System.Collections.Generic;
using System.Xml.Serialization;


namespace Shared.Branding.Models
{
	[XmlType("BuildSpecificationDravinix")]
	public class BuildSpecification : BuildSpecificationBase
	{
        public override List<ExcludedProviderDllAssembly> ExcludedProviderDllAssemblies { get; } = new List<ExcludedProviderDllAssembly>();

		public override string DocumentationConditionTagExpression { get; set; } = "include[(Default.OEM_Dravinix or Default.Quant) and not (Default.PDFCover)]";
		public override string DocumentationConditionTagExpressionPDF { get; set; } = "include[Default.OEM_Dravinix or Default.Quant]";
    }
}
