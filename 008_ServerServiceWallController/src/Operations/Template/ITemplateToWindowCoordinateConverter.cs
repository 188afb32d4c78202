/*
 * Declares one method that turns a template into an enumerable of positional template cells.
 */
using System.Collections.Generic;
using Server.Domain.Models.Templates;

namespace Server.Service.WallController.Operations.Template
{
    public interface ITemplateToWindowCoordinateConverter
    {
        IEnumerable<IPositionalTemplateCell> GenerateListOfWindowRectsFromTemplate(Domain.Models.Templates.Template template);
    }
}
