/*
 * Converts grid templates in both directions between the domain ClientTemplate and the wall-server
 * TemplateDto. Both methods copy the template's id, name, read-only flag and grid size. They then
 * rebuild the cell list as a new list, so the result never shares a cell list with its source. A
 * null template, DTO or cell list throws NullReferenceException.
 */
using System.Collections.Generic;
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.ServiceReference.Translators
{
    public class ClientClientTemplateDtoTranslator : IClientTemplateDtoTranslator
    {
        public TemplateDto TranslateClientTemplateToTemplateDto(ClientTemplate template)
        {
            var dto = new TemplateDto
            {
                Id = template.TemplateId,
                Name = template.InternalName,
                Cells = new List<TemplateCellDto>(),
                IsReadOnlyDefaultTemplate = template.IsReadOnlyDefaultTemplate,
                TotalColumns = template.TotalColumns,
                TotalRows = template.TotalRows
            };

            // Cells are copied in their existing order, and each one keeps its row, column, spans
            // and name. An empty source list gives an empty Cells list on the DTO.
            template.Cells.ForEach(x => { dto.Cells.Add(new TemplateCellDto { Column = x.Column, Name = x.Name, Row = x.Row, RowSpan = x.RowSpan, ColumnSpan = x.ColumnSpan }); });

            return dto;
        }

        public ClientTemplate TranslateTemplateDtoToClientTemplate(TemplateDto dto)
        {
            var template = new ClientTemplate
            {
                TemplateId = dto.Id,
                Cells = new List<ClientTemplateCell>(),
                InternalName = dto.Name,
                IsReadOnlyDefaultTemplate = dto.IsReadOnlyDefaultTemplate,
                TotalColumns = dto.TotalColumns,
                TotalRows = dto.TotalRows
            };

            // This direction copies only each cell's position and span values into a new
            // ClientTemplateCell.
            foreach (TemplateCellDto cell in dto.Cells)
            {
                template.Cells.Add(new ClientTemplateCell { Row = cell.Row, Column = cell.Column, RowSpan = cell.RowSpan, ColumnSpan = cell.ColumnSpan });
            }

            return template;
        }
    }
}
