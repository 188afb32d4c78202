/*
 * Declares the steps of placing display windows into positional template cells. One step builds a
 * list of DesktopTemplateAlgorithmResult from target cells, windows and the available cells and
 * windows. Another marks which results pass, and a third turns the results into a window-to-cell
 * dictionary. A second matching path returns such a dictionary directly from the same four inputs,
 * and a separate lookup finds the best cell for one window area.
 */
using Server.Domain.Models;
using Server.Domain.Models.Templates;
using Server.Service.WallController.Interface.DisplayWindow;
using System.Collections.Generic;

namespace Server.Service.WallController.Operations.Template
{
    public interface IWindowPlacementAlgorithm
    {
        List<DesktopTemplateAlgorithmResult> FindCellWhichBestIntersects(
            IReadOnlyList<IPositionalTemplateCell> targetPositionalTemplateCells,
            IEnumerable<IDisplayWindow> displayWindows, IReadOnlyList<IPositionalTemplateCell> availableTemplateCells,
            IReadOnlyList<IDisplayWindow> availableDisplayWindows);

        /// <summary>
        /// Has no return value, so any effect reaches callers only through the passed list, its
        /// items or other state.
        /// </summary>
        void DeterminePassesBestIntersection(List<DesktopTemplateAlgorithmResult> desktopTemplateAlgorithmResults,
            IReadOnlyList<IPositionalTemplateCell> availableTemplateCells);

        Dictionary<IDisplayWindow, IPositionalTemplateCell> GenerateMatchList(
            List<DesktopTemplateAlgorithmResult> desktopTemplateAlgorithmResults);

        Dictionary<IDisplayWindow, IPositionalTemplateCell> SecondMatchingAlgorithm(
            IReadOnlyList<IPositionalTemplateCell> targetPositionalTemplateCells,
            IEnumerable<IDisplayWindow> displayWindows, IReadOnlyList<IPositionalTemplateCell> availableTemplateCells,
            IReadOnlyList<IDisplayWindow> availableDisplayWindows);

        /// <summary>
        /// Returns the chosen cell and reports the largest intersection as an out double. The
        /// window area here is a NordeviaRect, not a System.Drawing rectangle.
        /// </summary>
        IPositionalTemplateCell BestIntersectTemplateCell(
            IReadOnlyList<IPositionalTemplateCell> targetPositionalTemplateCells,
            IReadOnlyList<IPositionalTemplateCell> availableTemplateCells, NordeviaRect windowArea,
            out double largestIntersection);
    }
}
