using Client.Domain.Models;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Linq;

namespace Client.Controls.Layouts
{
    /// <summary>
    /// Interaction logic for LayoutGridButton.xaml
    /// </summary>
    public partial class LayoutGridButton
    {
        /// <summary>
        /// The number of Columns to display if Template has more than 16 columns.
        /// </summary>
        private const int DefaultColumns = 5;

        /// <summary>
        /// The number of Rows to display if Template has more than 16 rows.
        /// </summary>
        private const int DefaultRows = 5;

        private static readonly DependencyProperty LayoutProperty = DependencyProperty.Register(nameof(Layout),
            typeof(ILayout), typeof(LayoutGridButton));

        private static readonly DependencyProperty InternalBorderBrushProperty =
            DependencyProperty.Register(nameof(InternalBorderBrush), typeof(SolidColorBrush),
                typeof(LayoutGridButton), new PropertyMetadata(new SolidColorBrush()));

        private static readonly DependencyProperty DeleteCommandProperty = DependencyProperty.Register(nameof(DeleteCommand),
            typeof(ICommand), typeof(LayoutGridButton), new PropertyMetadata(null));

        private static readonly DependencyProperty ButtonHeightProperty =
            DependencyProperty.Register(nameof(ButtonHeight), typeof(int), typeof(LayoutGridButton), new PropertyMetadata(0));

        private static readonly DependencyProperty ButtonWidthProperty =
            DependencyProperty.Register(nameof(ButtonWidth), typeof(int), typeof(LayoutGridButton), new PropertyMetadata(0));

        private static readonly DependencyProperty ErrorDescriptionProperty = DependencyProperty.Register(nameof(ErrorDescription), typeof(string), typeof(LayoutGridButton), new PropertyMetadata(null));

        private static readonly DependencyProperty SafeToOpenLayoutProperty = DependencyProperty.Register(nameof(SafeToOpenLayout),
            typeof(bool), typeof(LayoutGridButton), new PropertyMetadata(false));

        private int cellHeight;
        private int cellWidth;

        private ClientTemplate clientTemplate;

        /// <summary>
        /// Initializes a new instance of the <see cref="LayoutGridButton"/> class.
        /// </summary>
        public LayoutGridButton()
        {
            InitializeComponent();

            ButtonHeight = 0;
            ButtonWidth = 0;
            DataContext = this;
        }

        /// <summary>
        ///     Identifies whether or not this layout is safe to open
        ///     or close based upon whether or not the layout has any invalid
        ///     Windows (for example, a Jumbotron on a Video Pool) on it.
        /// </summary>
        /// <value>
        ///     <c>true</c> if it's safe to open this layout.
        /// </value>
        public bool SafeToOpenLayout
        {
            get => (bool) GetValue(SafeToOpenLayoutProperty);
            set => SetValue(SafeToOpenLayoutProperty, value);
        }


        /// <summary>
        ///     The layout this is a dependency property for.
        /// </summary>
        public ILayout Layout
        {
            get => (ILayout) GetValue(LayoutProperty);
            set => SetValue(LayoutProperty, value);
        }


        /// <summary>
        /// The brush element for the internal borders of this button.
        /// </summary>
        public SolidColorBrush InternalBorderBrush
        {
            get => (SolidColorBrush) GetValue(InternalBorderBrushProperty);
            set => SetValue(InternalBorderBrushProperty, value);
        }

        /// <summary>
        /// The width of the button in pixels.
        /// </summary>
        public int ButtonWidth
        {
            get => (int) GetValue(ButtonWidthProperty);
            set => SetValue(ButtonWidthProperty, value);
        }

        /// <summary>
        /// The height of the button in pixels.
        /// </summary>
        public int ButtonHeight
        {
            get => (int) GetValue(ButtonHeightProperty);
            set => SetValue(ButtonHeightProperty, value);
        }

        /// <summary>
        /// The command binding for Deleting this element.
        /// </summary>
        public ICommand DeleteCommand
        {
            get => (ICommand) GetValue(DeleteCommandProperty);
            set => SetValue(DeleteCommandProperty, value);
        }

        /// <summary>
        /// Used as a placeholder for error messages should they pop up.
        /// </summary>
        /// <value>
        /// The error description.
        /// </value>
        public string ErrorDescription
        {
            get => (string) GetValue(ErrorDescriptionProperty);
            set => SetValue(ErrorDescriptionProperty, value);
        }

        /// <summary>
        /// The template to use when Generating the template.
        /// </summary>
        /// <value>
        /// The client template.
        /// </value>
        public ClientTemplate ClientTemplate
        {
            get => clientTemplate;
            set
            {
                clientTemplate = value ?? new ClientTemplate(1, 1);
                GenerateBorderGridItems(clientTemplate);
            }
        }

        /// <summary>
        /// From a specified client template generate an appropriate and clear grid for boarder placement.
        /// </summary>
        /// <param name="template">The template object to use.</param>
        public void GenerateBorderGridItems(ClientTemplate template)
        {
            if (template.TotalColumns > 16 || template.TotalRows > 16)
            {
                ErrorDescription = "Default Icon";
                GenerateGrid(new ClientTemplate(DefaultColumns, DefaultRows));
            }
            else
            {
                ErrorDescription = string.Empty;
                GenerateGrid(template);
            }
        }

        private static void SetRowAndColumnOn(IClientTemplateCell cell, Border border)
        {
            Grid.SetRow(border, cell.Row);
            Grid.SetColumn(border, cell.Column);
            Grid.SetRowSpan(border, cell.RowSpan);
            Grid.SetColumnSpan(border, cell.ColumnSpan);
        }

        private void GenerateGrid(ClientTemplate template)
        {
            LayoutGrid.Children.Clear();
            LayoutGrid.RowDefinitions.Clear();
            LayoutGrid.ColumnDefinitions.Clear();

            int rows = System.Math.Max(template.TotalRows, 1);
            int columns = System.Math.Max(template.TotalColumns, 1);

            SetIconGridSize(rows, columns);
            SetGridDefinition(template);
            foreach (var cell in template.Cells) AddBordersToCell(rows, columns, cell);
        }

        private void SetGridDefinition(ClientTemplate template)
        {
            for (int loop = 0; loop < template.TotalRows; loop++)
                LayoutGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(cellHeight) });
            for (int loop = 0; loop < template.TotalColumns; loop++)
                LayoutGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(cellWidth) });
        }

        private void SetIconGridSize(int numberOfRows, int numberOfColumns)
        {
            Border gridIconBorder = (Border) FindName("GridIconBorder");

            if (gridIconBorder == null)
            {
                cellHeight = cellWidth = 1; // required for when the app is run in designer mode.
                return;
            }

            int height = (int) gridIconBorder.ActualHeight;
            int width = (int) gridIconBorder.ActualWidth;

            cellHeight = height / numberOfRows;
            cellWidth = width / numberOfColumns;
            ButtonWidth = cellWidth * numberOfColumns;
            ButtonHeight = cellHeight * numberOfRows;
        }

        private void AddBordersToCell(int numberOfRows, int numberOfColumns, IClientTemplateCell cell)
        {
            var border = new Border
            {
                Background = new SolidColorBrush(Colors.Transparent),
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch
            };

            BindBorderBrush(border);
            border.BorderThickness = GenerateBorderThickness(numberOfRows, numberOfColumns, cell);

            LayoutGrid.Children.Add(border);
            SetRowAndColumnOn(cell, border);
        }

        private void BindBorderBrush(Border border)
        {
            var internalBorderStyle =
                new Binding {Path = new PropertyPath(nameof(InternalBorderBrush)), Source = this};
            BindingOperations.SetBinding(border, BorderBrushProperty, internalBorderStyle);
        }

        private Thickness GenerateBorderThickness(int numberOfRows, int numberOfColumns,
            IClientTemplateCell cell)
        {
            int rightSpacing = 1;
            int bottomSpacing = 1;

            // check to see if its at the end of the row/column
            if (cell.Column + cell.ColumnSpan == numberOfColumns) rightSpacing = 0;
            if (cell.Row + cell.RowSpan == numberOfRows) bottomSpacing = 0;

            return new Thickness(0, 0, rightSpacing, bottomSpacing);
        }

        private void LayoutGridButton_Loaded(object sender, RoutedEventArgs e)
        {
            ClientTemplate = ConvertTemplateDto(Layout);
        }

        /// <summary>
        /// Converts the template dto into an easier template placeholder model.
        /// </summary>
        /// <param name="layout">The layout.</param>
        /// <returns>A placeholder object for a template.</returns>
        private ClientTemplate ConvertTemplateDto(ILayout layout)
        {
            if (layout == null) return new ClientTemplate(1, 1);
            var model = new ClientTemplate(layout.LayoutTemplate.Columns, layout.LayoutTemplate.Rows)
            {
                Cells = layout.LayoutTemplate.Cells.Select(x => new ClientTemplateCell
                {
                    Column = x.Column,
                    Row = x.Row,
                    ColumnSpan = x.ColumnSpan,
                    RowSpan = x.RowSpan
                }).ToList()
            };

            return model;
        }
    }
}
