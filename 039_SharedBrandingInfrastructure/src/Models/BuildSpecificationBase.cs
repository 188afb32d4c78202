/*
 * Build settings a brand supplies: the provider DLL assemblies to exclude, plus documentation
 * condition tag expressions for the standard and PDF outputs, whose defaults a brand may override
 * or reassign.
 */
using System.Collections.Generic;

namespace Shared.Branding.Infrastructure.Models
{
    public abstract class BuildSpecificationBase
    {
        public abstract List<ExcludedProviderDllAssembly> ExcludedProviderDllAssemblies { get; }

        public virtual string DocumentationConditionTagExpression { get; set; } =
            @"include[(Default.OEM_Nordevia or Default.Quant)and not (Default.PDFCover)]";

        public virtual string DocumentationConditionTagExpressionPDF { get; set; } =
            @"include[Default.OEM_Nordevia or Default.Quant]";
    }
}
