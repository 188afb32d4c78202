/*
 * Builds a domain Template from a stored TemplateData record by copying the header fields and
 * turning each stored cell into a DisplayRegion.
 */
using System.Collections.Generic;
using Core.Utility;
using Server.Domain.Models.Templates;
using Server.Domain.Models.Windows;
using Shared.Templates.Models;

namespace Shared.Templates.Factories
{
    public class TemplateFactory : ITemplateFactory
    {
        public Template TemplateFromTemplateData(TemplateData template)
        {
            // Id comes from TemplateId, the Guid, not from the string document Id, which is
            // dropped here.
            var result = new Template
            {
                Id = template.TemplateId,
                IsReadOnlyDefaultTemplate = template.IsDefault,
                Cells = new List<ITemplateCell>(),
                Name = template.Name,
                TotalColumns = template.NumberOfColumns,
                TotalRows = template.NumberOfRows
            };
            // Cells keep their stored order, so a record with two cells yields two DisplayRegions
            // in the same order; TemplateCells starts as an empty list in the model.
            template.TemplateCells.ForEach(x =>
                result.Cells.Add(new DisplayRegion
                {
                    Row = x.Row,
                    Column = x.Column,
                    RowSpan = x.RowSpan,
                    ColumnSpan = x.ColumnSpan
                }));
            return result;
        }
    }
}
