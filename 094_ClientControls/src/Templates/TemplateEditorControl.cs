using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Client.Domain.Models;

namespace Client.Controls.Templates
{
    /// <summary>
    /// Shows the cells of a template as a grid; clicking a cell passes its area to AreaSelected.
    /// </summary>
    public class TemplateEditorControl : Grid
    {
        private ClientTemplate template;

        public ICommand AreaSelected { get; set; }

        public Brush CellBorderColor { get; set; } = Brushes.Black;

        public string TemplateName { get; set; }

        public ClientTemplate Template
        {
            get => template;
            set
            {
                template = value;
                BuildCells();
            }
        }

        private void BuildCells()
        {
            Children.Clear();
            RowDefinitions.Clear();
            ColumnDefinitions.Clear();
            if (template == null)
            {
                return;
            }

            for (var row = 0; row < template.TotalRows; row++)
            {
                RowDefinitions.Add(new RowDefinition());
            }

            for (var column = 0; column < template.TotalColumns; column++)
            {
                ColumnDefinitions.Add(new ColumnDefinition());
            }

            foreach (var cell in template.Cells)
            {
                var border = new Border { BorderBrush = CellBorderColor, BorderThickness = new Thickness(1), Background = Brushes.Transparent };
                SetRow(border, cell.Row);
                SetColumn(border, cell.Column);
                SetRowSpan(border, cell.RowSpan);
                SetColumnSpan(border, cell.ColumnSpan);
                var area = new SelectedTemplateArea(cell.Column, cell.Column + cell.ColumnSpan - 1, cell.Row, cell.Row + cell.RowSpan - 1);
                border.MouseLeftButtonUp += (sender, e) =>
                {
                    if (AreaSelected?.CanExecute(area) == true)
                    {
                        AreaSelected.Execute(area);
                    }
                };
                Children.Add(border);
            }
        }
    }
}
