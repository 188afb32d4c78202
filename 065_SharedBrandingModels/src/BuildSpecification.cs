/*
 * Holds build settings for this branding: provider DLLs to leave out, and two documentation
 * condition-tag expressions, one general and one for PDF. The XmlType attribute gives the type its
 * own element name in XML.
 */
using Shared.Branding.Infrastructure.Models;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Shared.Branding.Models
{
    [XmlType("BuildSpecificationSentry")]
    public class BuildSpecification : BuildSpecificationBase
    {
        #region BuildSpecificationBase overrides
        /// <summary>
        /// The property is get-only, so the list object is fixed, but its contents can still be
        /// changed through Add or Remove.
        /// </summary>
        public override List<ExcludedProviderDllAssembly> ExcludedProviderDllAssemblies 
        {
            get;
        } = new List<ExcludedProviderDllAssembly>() { new ExcludedProviderDllAssembly("Server.Provider.Quant.dll") };

        // NB OEM/project/client-specific behaviours/documentation should go in this class

        public override string DocumentationConditionTagExpression
        {
            get;
            set;
        } = "include[(Default.OEM_Sentry) and not (Default.Quant) and not (Default.PDFCover)]";
         
        /// <summary>
        /// Differs from the general expression only by lacking the PDFCover exclusion, so content
        /// tagged PDFCover is kept for PDF output.
        /// </summary>
        public override string DocumentationConditionTagExpressionPDF
        {
            get;
            set;
        } = "include[(Default.OEM_Sentry) and not (Default.Quant)]";

        #endregion
    }
}
