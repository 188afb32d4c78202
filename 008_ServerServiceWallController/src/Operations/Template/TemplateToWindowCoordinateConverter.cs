/*
 * Turns a template's grid cells into rectangles relative to the wall desktop by dividing the
 * desktop bounds evenly into the template's columns and rows. The unit column width and row height
 * are validated once, before any cell is produced. Each cell's position and size are then whole
 * multiples of those units.
 */
using System.Collections.Generic;
using System.Drawing;
using Core.Utility;
using Server.Core.Interface.Services;
using Server.Domain.Models;
using Server.Domain.Models.Templates;
using Server.Service.WallController.Validation;

namespace Server.Service.WallController.Operations.Template
{
    public class TemplateToWindowCoordinateConverter : ITemplateToWindowCoordinateConverter
    {
        private readonly ITemplateCellSizeValidation templateCellSizeValidation;
        private readonly IWallTopologyService wallTopologyService;

        public TemplateToWindowCoordinateConverter(ITemplateCellSizeValidation templateCellSizeValidation, IWallTopologyService wallTopologyService)
        {
            this.templateCellSizeValidation = templateCellSizeValidation;
            this.wallTopologyService = wallTopologyService;
        }

        public IEnumerable<IPositionalTemplateCell> GenerateListOfWindowRectsFromTemplate(
            Server.Domain.Models.Templates.Template template)
        {
            var results = new List<IPositionalTemplateCell>();

            // A null or blank template yields an empty list rather than an exception, which is
            // also what the active template service relies on for its initial blank state.
            if (template == null || template.IsBlank)
            {
                return results;
            }

            Rectangle bounds = this.wallTopologyService.WallTopology.DesktopRelativeBounds;

            // Example: a width of 3840 over 4 columns gives 960 per column. With zero columns, the
            // double division gives infinity (or NaN for zero width) instead of throwing.
            double boundsToLeftMargin = (double)bounds.Width / template.TotalColumns;
            double boundsToTopMargin = (double)bounds.Height / template.TotalRows;

            templateCellSizeValidation.ValidateWindowsCellSizeThrowOnMinErrors(boundsToLeftMargin, boundsToTopMargin);

            foreach (var cell in template.Cells)
            {
                // Example with 960 x 540 units: a cell at column 1, row 2 spanning 2 columns and 1
                // row gives left 960, top 1080, width 1920, height 540. Offsets are not shifted by
                // bounds.X or bounds.Y.
                double left = boundsToLeftMargin * cell.Column;
                double top = boundsToTopMargin * cell.Row;
                double width = boundsToLeftMargin * cell.ColumnSpan;
                double height = boundsToTopMargin * cell.RowSpan;

                NordeviaRect windowrect = new NordeviaRect(left, top, width, height);
                
                PositionalTemplateCell positionTemplateCell = new PositionalTemplateCell(cell, windowrect);

                results.Add(positionTemplateCell);
            }

            return results;
        }
    }
}
