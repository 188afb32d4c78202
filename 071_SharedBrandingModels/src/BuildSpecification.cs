/*
 * Sets the build options for this branding: one provider DLL to exclude and two documentation
 * condition expressions.
 */
using Shared.Branding.Infrastructure.Models;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Shared.Branding.Models
{
	/// <summary>
	/// XmlType gives this subclass its own type name in XML serialization.
	/// </summary>
	[XmlType("BuildSpecificationWelveNix")]
	public class BuildSpecification : BuildSpecificationBase
	{
		public override List<ExcludedProviderDllAssembly> ExcludedProviderDllAssemblies { get; } = new List<ExcludedProviderDllAssembly>
		{
			new ExcludedProviderDllAssembly("Server.Provider.Quant.dll")
		};

		/// <summary>
		/// Differs from the PDF expression only in also excluding Default.PDFCover.
		/// </summary>
		public override string DocumentationConditionTagExpression { get; set; } = "include[(Default.OEM_WelveNix) and not (Default.Quant) and not (Default.PDFCover)]";
		public override string DocumentationConditionTagExpressionPDF { get; set; } = "include[(Default.OEM_WelveNix) and not (Default.Quant)]";

	}
}
