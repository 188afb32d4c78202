/*
 * Draws a miniature grid icon of a client template and applies that template when an icon is
 * dropped. On Loaded, TemplateInfo's template becomes grid rows and columns sized from the
 * GridIconBorder element, with one bordered cell per template cell; a template with more than 16
 * rows or columns is drawn as a 5×5 fallback and sets ErrorDescription. The control is its own
 * DataContext, so its markup binds to its own dependency properties. A drop on a canvas sets the
 * wall template when DesktopTemplateHandling accepts the template's cell count for the wall's
 * window count, and otherwise posts an error notification. A drop on a window applies the template
 * to that display region.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Client.Controls.Canvas;
using Client.Controls.Templates;
using Client.Domain.Enums;
using Client.Domain.Models;
using Client.Shell.ViewModels;
using GalaSoft.MvvmLight.Messaging;
using Infragistics.DragDrop;
using Core.Windows.Utility;

namespace Client.Shell.UserControls
{
    public partial class TemplateGridButton
    {
        /// <summary>
        /// The template drawn on Loaded; no change callback is registered, so setting it later does
        /// not redraw the grid.
        /// </summary>
        public static readonly DependencyProperty TemplateInfoProperty =
    DependencyProperty.Register("TemplateInfo", typeof(TemplateInfo), typeof(TemplateGridButton), new PropertyMetadata(null));  

        /// <summary>
        /// Bound to every cell border in BindBorderBrush, so changing it recolours all cells at
        /// once.
        /// </summary>
        private static readonly DependencyProperty InternalBorderBrushProperty =
            DependencyProperty.Register("InternalBorderBrush", typeof(SolidColorBrush), typeof(TemplateGridButton), new PropertyMetadata(new SolidColorBrush()));

        private static readonly DependencyProperty DeleteCommandProperty =
            DependencyProperty.Register("DeleteCommand", typeof(System.Windows.Input.ICommand), typeof(TemplateGridButton), new PropertyMetadata(null));

        /// <summary>
        /// Size of the fallback grid used for templates over 16 rows or columns.
        /// </summary>
        private const int DefaultColumns = 5;
        private const int DefaultRows = 5;

        /// <summary>
        /// Set by SetIconGridSize to whole multiples of the cell size, so they can be smaller than
        /// the border they are measured from.
        /// </summary>
        private static readonly DependencyProperty ButtonHeightProperty =
            DependencyProperty.Register("ButtonHeight", typeof(int), typeof(TemplateGridButton), new PropertyMetadata(0));

        private static readonly DependencyProperty ButtonWidthProperty =
            DependencyProperty.Register("ButtonWidth", typeof(int), typeof(TemplateGridButton), new PropertyMetadata(0));

        private static readonly DependencyProperty ErrorDescriptionProperty =
            DependencyProperty.Register("ErrorDescription", typeof(string), typeof(TemplateGridButton), new PropertyMetadata(null));

        /// <summary>
        /// Pixel size of one grid row and column, computed by SetIconGridSize before
        /// SetGridDefinition uses them.
        /// </summary>
        private int cellHeight;
        private int cellWidth;
        public TemplateGridButton()
        {
            InitializeComponent();
            // Markup bindings resolve against this control, and child elements inherit it, which
            // the drop handler relies on to get from the dragged Grid back to its button.
            DataContext = this;
        }

        public TemplateInfo TemplateInfo
        {
            get { return (TemplateInfo)GetValue(TemplateInfoProperty); }
            set { SetValue(TemplateInfoProperty, value); }
        }

        public SolidColorBrush InternalBorderBrush
        {
            get { return (SolidColorBrush)GetValue(InternalBorderBrushProperty); }
            set { SetValue(InternalBorderBrushProperty, value); }
        }

        public int ButtonWidth
        {
            get { return (int)GetValue(ButtonWidthProperty); }
            set { SetValue(ButtonWidthProperty, value); }
        }

        public int ButtonHeight
        {
            get { return (int)GetValue(ButtonHeightProperty); }
            set { SetValue(ButtonHeightProperty, value); }
        }

        public System.Windows.Input.ICommand DeleteCommand
        {
            get { return (System.Windows.Input.ICommand)GetValue(DeleteCommandProperty); }
            set { SetValue(DeleteCommandProperty, value); }
        }

        public string ErrorDescription
        {
            get { return (string) GetValue(ErrorDescriptionProperty); }
            set { SetValue(ErrorDescriptionProperty, value); }
        }

        public void GenerateBorderGridItems(ClientTemplate clientTemplate)
        {
            // A null template leaves the grid and ErrorDescription unchanged.
            if (clientTemplate == null)
            {
                return;
            }

            // The limit is 16 in either dimension: a 16×16 template is drawn as it is, while 17×4
            // becomes the 5×5 fallback.
            if (clientTemplate.TotalColumns > 16 || clientTemplate.TotalRows > 16)
            {
                ErrorDescription = "Default Icon";
                GenerateGrid(new ClientTemplate(DefaultColumns, DefaultRows));
            }
            else
            {
                ErrorDescription = string.Empty;
                GenerateGrid(clientTemplate);
            }
        }

        private static void SetRowAndColumnOn(ClientTemplateCell cell, Border border)
        {
            // Attached properties read by TemplateGrid during layout; spans let a template cell
            // cover several grid rows or columns.
            Grid.SetRow(border, cell.Row);
            Grid.SetColumn(border, cell.Column);
            Grid.SetRowSpan(border, cell.RowSpan);
            Grid.SetColumnSpan(border, cell.ColumnSpan);
        }


        private async void TemplateGridButton_OnDrop(object sender, DropEventArgs e)
        {
            var droppedOnTarget = e?.DropTarget as FrameworkElement;
            if (droppedOnTarget == null)
            {
                return;
            }

            // The template comes from the dragged button, found through the source Grid's
            // DataContext, not from the control receiving the drop.
            var grid = e.DragSource as Grid;
            var buttonController = grid?.DataContext as TemplateGridButton;
            var templateInfo = buttonController?.TemplateInfo;
            var template = templateInfo?.Template;
            if (template == null)
            {
                return;
            }

            // The drop target's Tag chooses the action; any other tag, including null, does
            // nothing.
            switch ((string)droppedOnTarget.Tag)
            {
                case "CanvasTag":
                    var wall = e.DropTarget.TryFindParent<WallRep>() as WallRep;
                    // No WallRep found means nothing is applied.
                    if (wall == null) { break; }

                    if (templateInfo.DesktopTemplateHandling.IsTemplateLargeEnough(wall.Windows.Count, template.Cells.Count))
                    {
                        var wallViewModel = wall.DataContext as WallViewModel;
                        wallViewModel?.SetWallTemplateCommand.Execute(template);
                    }
                    else
                    {
                        var eventArgs = new SystemNotificationEventArgs
                        {
                            HeaderText = templateInfo.DesktopTemplateHandling.TemplateSizeErrorHeader,
                            BodyText = templateInfo.DesktopTemplateHandling.TemplateSizeErrorBody,
                            Type = SystemNotificationType.Error,
                            RawBody = string.Empty,
                            RawHeader = string.Empty,
                        };
                        
                        // Broadcast on the MvvmLight default messenger, so it reaches any
                        // recipient registered for SystemNotificationEventArgs.
                        Messenger.Default.Send(eventArgs);
                    }

                    break;
                case "WindowTag":
                    var displayRegion = droppedOnTarget.DataContext as DisplayRegionViewModel;
                    // Targets whose DataContext is not a DisplayRegionViewModel are ignored.
                    if (displayRegion != null)
                    {
                        await displayRegion.ApplyTemplate(templateInfo);
                    }
                    break;
            }
        }

        private void GenerateGrid(ClientTemplate template)
        {
            // Clearing the old definitions lets a redraw replace them instead of appending.
            TemplateGrid.RowDefinitions.Clear();
            TemplateGrid.ColumnDefinitions.Clear();

            // Clamped to 1 so SetIconGridSize never divides by zero; SetGridDefinition still uses
            // the raw counts, so a template with 0 rows gets no row definitions.
            int actualTotalRows = Math.Max(template.TotalRows, 1);
            int actualTotalColumns = Math.Max(template.TotalColumns, 1);

            SetIconGridSize(actualTotalRows, actualTotalColumns);

            SetGridDefinition(template);
            foreach (var cell in template.Cells)
            {
                AddBordersToCell(actualTotalRows, actualTotalColumns, cell);
            }
        }

        private void SetGridDefinition(ClientTemplate template)
        {
            // Every row and column gets the same fixed pixel size, so a spanning cell covers whole
            // multiples of one cell.
            for (var i = 0; i < template.TotalRows; i++)
            {
                var row = new RowDefinition { Height = new GridLength(cellHeight) };

                TemplateGrid.RowDefinitions.Add(row);
            }

            for (var i = 0; i < template.TotalColumns; i++)
            {
                var col = new ColumnDefinition { Width = new GridLength(cellWidth) };

                TemplateGrid.ColumnDefinitions.Add(col);
            }
        }

        private void SetIconGridSize(int numberOfRows, int numberOfColumns)
        {
            // Sizes come from the rendered size of this element, read at Loaded time; before the
            // first layout ActualHeight and ActualWidth are 0 and every cell would be 0 px.
            var gridBorder = (Border)FindName("GridIconBorder");

            if (gridBorder == null)
            {
                // If the element is missing, cells fall back to 1 px and the button size is left
                // unchanged.
                cellHeight = cellWidth = 1;
                return;
            }

            var gridHeight = (int)gridBorder.ActualHeight;
            var gridWidth = (int)gridBorder.ActualWidth;

            // Integer division floors: a 100×100 border with 3 rows and 4 columns gives 33-by-25
            // cells and a button 100 wide and 99 high.
            cellHeight = gridHeight/numberOfRows;
            cellWidth = gridWidth/numberOfColumns;

            ButtonWidth = cellWidth*numberOfColumns;
            ButtonHeight = cellHeight*numberOfRows;
        }

        private void AddBordersToCell(int numberOfRows, int numberOfColumns, ClientTemplateCell cell)
        {
            // A Transparent background, unlike a null one, makes the whole cell area hit-testable
            // in WPF.
            var border = new Border
            {
                Background = new SolidColorBrush(Colors.Transparent),
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch
            };

            BindBorderBrush(border);
            border.BorderThickness = GenerateBorderThickness(numberOfRows, numberOfColumns, cell);

            TemplateGrid.Children.Add(border);
            SetRowAndColumnOn(cell, border);
        }

        private void BindBorderBrush(Border border)
        {
            var binding = new Binding
            {
                Path = new PropertyPath("InternalBorderBrush"),
                Source = this
            };

            BindingOperations.SetBinding(border, Control.BorderBrushProperty, binding);
        }

        /// <summary>
        /// Draws only right and bottom edges, so neighbouring cells share a single line. A cell
        /// ending at the last column or row drops that edge; e.g. with 3 columns, a cell at column
        /// 1 spanning 2 ends at 3 and gets right 0.
        /// </summary>
        private Thickness GenerateBorderThickness(int numberOfRows, int numberOfColumns, ClientTemplateCell cell)
        {
            var right = 1;
            var bottom = 1;

            if (cell.Column + cell.ColumnSpan == numberOfColumns)
            {
                right = 0;
            }

            if (cell.Row + cell.RowSpan == numberOfRows)
            {
                bottom = 0;
            }

            return new Thickness(0, 0, right, bottom);
        }

        private void TemplateGridButton_Loaded(object sender, RoutedEventArgs e)
        {

            // Each Loaded redraws from the current TemplateInfo; a null TemplateInfo or template
            // leaves the grid as it is.
            GenerateBorderGridItems(TemplateInfo?.Template); 
        }
    }
}
