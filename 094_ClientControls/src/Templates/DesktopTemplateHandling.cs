/*
 * Supports a grid-based desktop template editor. DesktopTemplateHandling checks whether a template
 * has enough cells for the open windows and holds the localisable error texts for when it does
 * not. TemplateFactory builds configured TemplateEditorControl instances. GridCell,
 * SelectedCellsBoundaries and SelectedTemplateArea describe cells and selections by row and
 * column, and TemplateCommands exposes a routed delete command. A failed size check writes the
 * body text's format argument, so that body is meant to be read after the check has run.
 */
using Core.Language.Interface.Language;
using Core.Utility;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Client.Controls.Templates
{
    public class DesktopTemplateHandling : IDesktopTemplateHandling
    {
        /// <summary>
        /// Builds the header and body items once per instance, with fixed ids and English fallback
        /// text; the body's {0} is the number of windows the user must close.
        /// </summary>
        public DesktopTemplateHandling(ITranslate translate)
        {
            ValueGuard.ThrowIfNull(translate, nameof(translate));

            TemplateSizeErrorHeader = new LanguageItem
            {
                Id = "0066",
                Name = "SystemNotifications",
                Type = LanguageType.English,
                DefaultText = "Desktop-Template mismatch"
            };

            TemplateSizeErrorBody = new LanguageItem
            {
                Id = "0067",
                Name = "SystemNotifications",
                Type = LanguageType.English,
                DefaultText = "Template added is smaller than number of active windows, so will not be applied." +
                    "\nPlease close {0} windows and try again or try applying a bigger template."
            };
        }

        public LanguageItem TemplateSizeErrorHeader { get; }

        public LanguageItem TemplateSizeErrorBody { get; }

        /// <summary>
        /// Passes when the cells can hold every window, equal counts included. Otherwise it writes
        /// the surplus as a string into the body's Extra, matching its {0}: 6 windows on a 4-cell
        /// template give "2" and false. A passing call leaves Extra as it was.
        /// </summary>
        public bool IsTemplateLargeEnough(int windowCount, int cellCount)
        {
            if (windowCount <= cellCount)
            {
                return true;
            }

            TemplateSizeErrorBody.Extra = new object[] { (windowCount - cellCount).ToString() };
            return false;
        }
    }


    public class SelectedTemplateArea
    {
        public SelectedTemplateArea(int startColumn, int endColumn, int startRow, int endRow)
        {
            StartColumn = startColumn;
            EndColumn = endColumn;
            StartRow = startRow;
            EndRow = endRow;
        }

        public int StartColumn { get; }

        public int EndColumn { get; }

        public int StartRow { get; }

        public int EndRow { get; }
    }

    public static class TemplateCommands
    {
        public static readonly RoutedUICommand DeleteTemplateCommand = new RoutedUICommand(
            "DeleteTemplateCommand",
            "DeleteTemplateCommand",
            typeof(TemplateCommands));
    }

    public class TemplateFactory : ITemplateFactory
    {
        /// <summary>
        /// Builds an editor that stretches to fill its container. The model receives (columns,
        /// rows) in that order while the name puts rows first, so rows 2 and columns 3 give the
        /// name "2 - 3". readOnly only disables the control, and a null command sets AreaSelected
        /// to null.
        /// </summary>
        public TemplateEditorControl Create(
            int rows,
            int columns,
            bool readOnly = false,
            ICommand areaSelectedEvent = null)
        {
            return new TemplateEditorControl
            {
                AreaSelected = areaSelectedEvent,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                CellBorderColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black),
                Template = new Domain.Models.ClientTemplate(columns, rows),
                TemplateName = string.Format("{0} - {1}", rows, columns),
                IsEnabled = !readOnly
            };
        }
    }

    public struct GridCell
    {
        public int Row { get; set; }

        public int Col { get; set; }

        public int RowSpan { get; set; }

        public int ColSpan { get; set; }

        /// <summary>
        /// Text key such as "x1_2" for Row 1, Col 2; the spans are not part of it.
        /// </summary>
        public string Name => $"x{Row}_{Col}";

        /// <summary>
        /// Rebuilt on each read, row by row, with one Point per covered cell, X as row and Y as
        /// column. Row 1, Col 2, RowSpan 2, ColSpan 1 yields (1,2) and (2,2), and a zero span gives
        /// an empty list.
        /// </summary>
        public System.Collections.Generic.List<Point> Coordinates
        {
            get
            {
                var result = new System.Collections.Generic.List<Point>();

                for (var rowSpanIter = Row; rowSpanIter < (Row + RowSpan); rowSpanIter++)
                {
                    for (var colSpanIter = Col; colSpanIter < (Col + ColSpan); colSpanIter++)
                    {
                        result.Add(new Point(rowSpanIter, colSpanIter));
                    }
                }

                return result;
            }
        }

        public UIElement Element { get; set; }
    }

    public struct SelectedCellsBoundaries
    {
        public int TotalCellsSelected { get; set; }

        public GridCell FirstCell { get; set; }

        public GridCell LastCell { get; set; }

        public System.Collections.Generic.List<GridCell> SelectedCells { get; set; }
    }
}
