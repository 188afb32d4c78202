/*
 * Declares the active desktop template and its positional cells, a setter that returns positional
 * cells, and a lookup of one cell by name.
 */
using System.Collections.Generic;
using Server.Domain.Models.Templates;

namespace Server.Service.WallController.Operations.Template
{
    public interface IActiveDesktopTemplateService
    {
        /// <summary>
        /// The type is written in full because, inside this namespace, a bare Template would
        /// resolve to the namespace.
        /// </summary>
        Domain.Models.Templates.Template ActiveDesktopTemplate { get; }
        IEnumerable<IPositionalTemplateCell> PositionalTemplateCells { get; }
        IEnumerable<IPositionalTemplateCell> SetActiveDesktopTemplate(Domain.Models.Templates.Template template);
        IPositionalTemplateCell GetPositionalTemplateCellForTemplateCellName(string templateCellName);
    }
}
