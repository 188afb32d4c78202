/*
 * Decides whether a template may be applied to a window by comparing its child windows that
 * currently show sources against the template's cell count. When the template has fewer cells, the
 * user is asked to confirm before the extra windows are closed. Fitting templates pass without a
 * prompt.
 */
using System.Linq;
using System.Windows;
using Client.Domain.Models;
using Core.Language.Interface.Language;
using Core.Utility.Interfaces;

namespace Client.WallController.Windows
{
    /// <summary>
    /// Checks if a template can be applied depending on the number of
    /// cells in the different windows.
    /// </summary>
    public class WindowTemplateCellCheckOperation : IWindowTemplateCellCheckOperation
    {
        private readonly ITranslate translate;
        private readonly IMessageBoxWrapper messageBoxWrapper;

        public WindowTemplateCellCheckOperation(ITranslate translate, IMessageBoxWrapper messageBoxWrapper)
        {
            this.translate = translate;
            this.messageBoxWrapper = messageBoxWrapper;
        }

        /// <inheritdoc />
        public bool ShouldTemplateBeApplied(IDisplayRegion region, ClientTemplate template)
        {
            // Only child windows with at least one source count; empty cells are not considered.
            int activeWindowCount = region.Regions.Count(regionWindow => regionWindow.Sources.Count > 0);
            int numberOfTemplateCells = template.Cells.Count;

            if (WarningUserSmallerTemplateWindow(activeWindowCount, numberOfTemplateCells) == MessageBoxResult.No)
            {
                return false;
            }

            return true;
        }

        private MessageBoxResult WarningUserSmallerTemplateWindow(int activeWindows, int numberOfCells)
        {
            // Equal counts pass; for example, 3 active windows and 3 cells need no prompt.
            if (activeWindows <= numberOfCells)
            {
                return MessageBoxResult.Yes;
            }

            // For example, 5 active windows and 3 cells report 2 windows to be closed in the
            // translated message.
            int numberOfWindowsToBeClosed = activeWindows - numberOfCells;

            string caption = translate.Element("TemplateMessages", "0000", "Window-Template mismatch");

            string message = translate.Element("TemplateMessages", "00001", "Template added is smaller than number of active windows. This will Close {0} windows, are you sure you want to apply template?", numberOfWindowsToBeClosed);

            // The prompt is owned by the application's main window, and only a No answer blocks
            // the template.
            return messageBoxWrapper.Show(Application.Current.MainWindow, message, caption, MessageBoxButton.YesNo, MessageBoxImage.Question);
        }
    }
}
