/*
 * Converts a wall-server LayoutInformationDto into a domain Layout. It copies the ids and name,
 * and builds the layout template from the DTO's template information, mapping each cell through a
 * private helper. OpenLayoutDtoTranslator reads a different subset of fields from the same DTO
 * type.
 */
using System.Linq;
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.ServiceReference.Translators
{
    public class LayoutTranslator : ILayoutTranslator
    {
        public Client.Domain.Models.ILayout TranslateLayoutInformationDtoToLayout(LayoutInformationDto dto)
        {
            return new Layout
            {
                LayoutId = dto.LayoutId,
                ClientWallInstanceId = dto.ClientWallInstanceId,
                LayoutTemplate = new LayoutTemplate
                {
                    Cells = dto.TemplateInformation.Cells.Select(TranslateLayoutTemplateCellFromDto).ToList(),
                    Columns = dto.TemplateInformation.Columns,
                    Rows = dto.TemplateInformation.Rows
                },
                Name = dto.LayoutName
            };
        }

        /// <summary>
        /// Copies only the cell's position and spans. The cells keep the order in which
        /// TemplateInformation lists them.
        /// </summary>
        private LayoutTemplateCell TranslateLayoutTemplateCellFromDto(ClientLayoutTemplateCellDto dto)
        {
            return new LayoutTemplateCell
            {
                Column = dto.Column,
                ColumnSpan = dto.ColumnSpan,
                Row = dto.Row,
                RowSpan = dto.RowSpan
            };
        }
    }
}
