/*
 * Declares a mapping of display windows to positional template cells and repositioning of a region
 * to one cell. It also picks a cell name for a rectangle from the available cells.
 */
using Server.Domain.Models.Windows;
using Server.Service.WallController.Interface.DisplayWindow;
using System.Collections.Generic;
using Server.Domain.Models.Templates;

namespace Server.Service.WallController.Operations.Template
{
    public interface IWallTemplateWindowPositioning
    {
        /// <summary>
        /// Windows are the dictionary keys, so each window maps to at most one cell, while one cell
        /// could still appear under several windows.
        /// </summary>
        Dictionary<IDisplayWindow, IPositionalTemplateCell> FindWindowToCellMapping(IReadOnlyList<IDisplayWindow> displayWindows, IReadOnlyList<IPositionalTemplateCell> positionalTemplateCells);

        void RepositionWindow(IDisplayRegion region, IPositionalTemplateCell positionCell);

        string FindBestTemplateCell(
            System.Drawing.Rectangle windowArea, IReadOnlyList<IPositionalTemplateCell> availablePositionalTemplateCells);
    }
}
