/*
 * Maps layout templates to and from web DTOs. Identity, name, read-only flag and grid size are
 * copied, and each cell's position and spans go into a freshly created list. The two directions
 * differ in cell naming and cell type.
 */
namespace Server.WebAPI.Translators;

using System.Collections.Generic;

using Domain.Models.Templates;

using Interface.Models;

/// <inheritdoc cref="ITemplateTranslator" />
public class TemplateTranslator : ITemplateTranslator
{
    /// <inheritdoc />
    public TemplateDto TranslateTemplateToTemplateDto(Template template)
    {
        var dto = new TemplateDto
        {
            Id = template.Id,
            Name = template.Name,
            Cells = new List<TemplateCellDto>(),
            IsReadOnlyDefaultTemplate = template.IsReadOnlyDefaultTemplate,
            TotalColumns = template.TotalColumns,
            TotalRows = template.TotalRows
        };

        // Cells keep the template's order, and the cell's TemplateCellName is carried outward as
        // Name.
        template.Cells.ForEach(x => dto.Cells.Add(new TemplateCellDto
        {
            Column = x.Column,
            Name = x.TemplateCellName,
            Row = x.Row,
            RowSpan = x.RowSpan,
            ColumnSpan = x.ColumnSpan
        }));

        return dto;
    }

    /// <inheritdoc />
    public Template TranslateTemplateDtoToTemplate(TemplateDto dto)
    {
        var template = new Template
        {
            Id = dto.Id,
            Cells = new List<ITemplateCell>(),
            Name = dto.Name,
            IsReadOnlyDefaultTemplate = dto.IsReadOnlyDefaultTemplate,
            TotalColumns = dto.TotalColumns,
            TotalRows = dto.TotalRows,
        };

        // Inbound cells are always created as WindowTemplateCell. The DTO's cell name is not
        // copied back, so cell names are lost on a round trip.
        dto.Cells.ForEach(x => template.Cells.Add(new WindowTemplateCell
        {
            Row = x.Row,
            Column = x.Column,
            RowSpan = x.RowSpan,
            ColumnSpan = x.ColumnSpan
        }));

        return template;
    }
}
