using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Client.Controls;
using Client.Controls.Templates;
using Client.Core.Interface.Services;
using Client.Domain.Enums;
using Client.Domain.Models;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.ServiceReference;
using Client.ServiceReference.Translators;
using Client.ServiceReference.WebAPI.WallServer;
using Client.Shell.Models;
using Client.WallController;
using Core.Language.Interface.Language;

namespace Client.Shell.ViewModels
{
    public class TemplateEditorViewModel : ViewModelBase, ITemplateEditorViewModel, ITabDocument, IDataErrorInfo
    {
        private static readonly string TemplateNameId = "0030";
        private static readonly string TemplateDefaultValueText = "New Template";
        private static readonly string TemplateElement = "TemplateControl";
        private static readonly string ErrorTitleIndex = "0001";
        private static readonly string ErrorTitle = "Template Control";
        private static readonly string ErrorBodyIndex = "0002";
        private static readonly string ErrorBody = "Template already exists with name {0}. Please enter new name and re-save.";
        private static readonly string GenericKey = "Generic";
        private static readonly string ValueInRangeId = "0029";
        private static readonly string ValueInRangeText = "Value must be between 1 and 24";
        private static string outOfRangeErrorMessage;

        public const int DefaultRows = 5;
        public const int DefaultColumns = 5;
        private readonly ILocalNotificationService localNotificationService;
        private readonly IClientTemplateDtoTranslator clientTemplateDtoTranslator;
        private readonly ITemplateListViewModel templateListViewModel;
        private readonly ITranslate translate;
        private string templateName = string.Empty;
        private string columns;
        private string rows;
        private bool hasErrors;
        private bool isEditing;
        private ClientTemplate template;
        private int lastValidatedColumns;
        private int lastValidatedRows;
        private IServiceProxy service;
        private IWall wall;

        public TemplateEditorViewModel(
            ILocalNotificationService localNotificationService,
            IClientTemplateDtoTranslator clientTemplateDtoTranslator,
            ITemplateListViewModel templateListViewModel,
            ITranslate translate)
        {
            this.localNotificationService = localNotificationService;
            this.clientTemplateDtoTranslator = clientTemplateDtoTranslator;
            this.templateListViewModel = templateListViewModel;
            this.translate = translate;

            outOfRangeErrorMessage = translate.Element(GenericKey, ValueInRangeId, ValueInRangeText);

            columns = DefaultColumns.ToString();
            rows = DefaultRows.ToString();

            CloseCommand = new RelayCommand(OnCloseCommand);
            SaveTemplateAndCloseCommand = new RelayCommand(async () => await OnSaveTemplateAndCloseCommandAsync(), () => templateName.Length > 0 && !string.IsNullOrWhiteSpace(templateName) && !hasErrors);

            Title = translate.Application("0050", "Edit Template");
        }

        /// <summary>
        /// Occurs when Editor is closed
        /// </summary>
        public event EventHandler<TemplateEditorClosedEventArgs> TemplateEditorClosed;

        /// <summary>
        /// Saves and closes the template command
        /// </summary>
        public ICommand SaveTemplateAndCloseCommand { get; }

        /// <summary>
        /// Closes the editor
        /// </summary>
        public ICommand CloseCommand { get; }

        /// <summary>
        /// Localisation string for the title
        /// </summary>
        public string Title { get; }

        /// <summary>
        /// Can the editor be closed
        /// </summary>
        public bool CanBeClosed => true;

        /// <summary>
        /// Bool value to determine whether the editor is the connection tab
        /// </summary>
        public bool IsConnectionTab => false;

        /// <summary>
        /// Immediately close Editor.
        /// </summary>
        public Action CloseOwnTab { private get; set; }

        /// <summary>
        /// Template being edited.
        /// </summary>
        public ClientTemplate Template
        {
            get => template;
            private set
            {
                template = value;
                InitialiseTemplateRowsAndColumns();
                OnPropertyChanged(nameof(Template));
            }
        }

        /// <summary>
        /// Name of the template
        /// </summary>
        public string TemplateName
        {
            get => templateName;
            set
            {
                templateName = value;
                OnPropertyChanged(nameof(TemplateName));
            }
        }

        /// <summary>
        /// Number of columns specified in text box
        /// </summary>
        public string Columns
        {
            get => columns;
            set
            {
                columns = value;
                OnPropertyChanged(nameof(Columns));
            }
        }

        /// <summary>
        /// Number of rows specified in text box
        /// </summary>
        public string Rows
        {
            get => rows;
            set
            {
                rows = value;
                OnPropertyChanged(nameof(Rows));
            }
        }

        /// <summary>
        /// The wall the template is edited for
        /// </summary>
        public IWall Wall => wall;

        /// <summary>
        /// Validation error message for specified invalid dimensions
        /// </summary>
        public string Error => null;

        /// <summary>
        /// Text Validation manager
        /// </summary>
        /// <param name="columnName"></param>
        public string this[string columnName] => ValidateTemplateDimensions(columnName);

        /// <summary>
        /// Edit an existing template on the specified wall
        /// </summary>
        /// <param name="wallToEdit"></param>
        /// <param name="clientTemplate"></param>
        public void InitialiseForEdit(IWall wallToEdit, ClientTemplate clientTemplate)
        {
            InitialiseForWall(wallToEdit);

            isEditing = true;
            service = wallToEdit.Connection.ServiceInstance;
            wall = wallToEdit;

            Template = new ClientTemplate(clientTemplate.TotalColumns, clientTemplate.TotalRows)
            {
                InternalName = clientTemplate.InternalName,
                TemplateId = clientTemplate.TemplateId,
            };

            Template.Cells.Clear();

            foreach (var cell in clientTemplate.Cells)
            {
                Template.Cells.Add(new ClientTemplateCell()
                {
                    Column = cell.Column,
                    Row = cell.Row,
                    ColumnSpan = cell.ColumnSpan,
                    RowSpan = cell.RowSpan,
                });
            }

            TemplateName = clientTemplate.InternalName;
        }

        /// <summary>
        /// Create a new template for the specified wall
        /// </summary>
        /// <param name="wall"></param>
        /// <param name="initialRows"></param>
        /// <param name="initialColumns"></param>
        public void InitialiseForNewTemplate(IWall wall, int initialRows = DefaultRows, int initialColumns = DefaultColumns)
        {
            InitialiseForWall(wall);

            Template = templateListViewModel.CreateDefaultTemplate(initialRows, initialColumns, readOnly: true);

            if (string.IsNullOrEmpty(TemplateName))
                TemplateName = translate.Element(GenericKey, TemplateNameId, TemplateDefaultValueText);

            lastValidatedColumns = Template.TotalColumns;
            lastValidatedRows = Template.TotalRows;
        }

        private void InitialiseForWall(IWall wall)
        {
            service = wall.Connection.ServiceInstance;
            
            if(this.wall != null)
                this.wall.WallClosing -= OnWallClosing;
            this.wall = wall;
            wall.WallClosing += OnWallClosing;
        }

        /// <summary>
        /// Occurs when the tab containing this view model is closed by the user manually.
        /// </summary>
        public void OnTabClosedByUser()
        {
            wall.WallClosing -= OnWallClosing;
            TemplateEditorClosed?.Invoke(this, new TemplateEditorClosedEventArgs(false));
        }

        /// <summary>
        /// Update the stored properties for saving and closing linked to text boxes.
        /// </summary>
        private void InitialiseTemplateRowsAndColumns()
        {
            columns = Template.TotalColumns.ToString();
            rows = Template.TotalRows.ToString();
            lastValidatedColumns = Template.TotalColumns;
            lastValidatedRows = Template.TotalRows;
        }
        /// <summary>
        /// Executes on clicking close
        /// </summary>
        private void OnCloseCommand()
        {
            CloseSelf();
        }

        /// <summary>
        /// Executes on clicking save
        /// </summary>
        private async Task OnSaveTemplateAndCloseCommandAsync()
        {
            var templateFileExists = await service.DoesTemplateFileExistAsync(TemplateName);

            // If creating a new template and it already exists, try again.
            if (templateFileExists && !isEditing)
            {
                System.Windows.MessageBox.Show(
                    translate.Element(TemplateElement, ErrorBodyIndex, ErrorBody, TemplateName),
                    translate.Element(TemplateElement, ErrorTitleIndex, ErrorTitle),
                    MessageBoxButton.OK);
                return;
            }

            Template.IsReadOnlyDefaultTemplate = false;
            Template.InternalName = TemplateName;
            _ = Task.Run(async () =>
            {
                var templateDto = clientTemplateDtoTranslator.TranslateClientTemplateToTemplateDto(Template);
                if (isEditing && templateFileExists)
                {
                    // If editing an existing template, perform an update
                    var updateRequest = new UpdateTemplateRequest() { Template = templateDto };
                    await service.UpdateTemplateAsync(updateRequest);
                }
                else
                {
                    // If creating a new template or creating one from an existing template, add it as a new template
                    var addNewTemplateRequest = new AddNewTemplateRequest() { Template = templateDto };
                    await service.AddNewTemplateAsync(addNewTemplateRequest);
                }
                TemplateEditorClosed?.Invoke(this, new TemplateEditorClosedEventArgs(true));
            });
            CloseSelf();
        }

        /// <summary>
        /// Closes the tab of this editor
        /// </summary>
        private void CloseSelf()
        {
            wall.WallClosing -= OnWallClosing;
            TemplateEditorClosed?.Invoke(this, new TemplateEditorClosedEventArgs(false));
        }

        /// <summary>
        /// Executes when the wall disconnects
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnWallClosing(object sender, EventArgs e)
        {
            CloseOwnTab();

            var notification = new SystemNotificationInfo
            {
                HeaderId = "0116",
                HeaderDefaultText = "Template Editor closed due to wall disconnection",
                BodyId = "0117",
                BodyDefaultText = "The template editor was closed automatically due to the associated wall being disconnected",
                Type = SystemNotificationType.Information,
            };
            localNotificationService.Show("SystemNotifications", notification);
        }

        /// <summary>
        /// Error for inrange
        /// </summary>
        private string ValidateTemplateDimensions(string columnName)
        {
            // Local Func for validation
            bool IsValueInRange(int value)
            {
                return value >= 1 && value <= 24;
            }

            string error = string.Empty;
            hasErrors = false;
            if (!columnName.Equals("Columns", StringComparison.CurrentCultureIgnoreCase) &&
                !columnName.Equals("Rows", StringComparison.CurrentCultureIgnoreCase))
                return string.Empty;

            if (string.IsNullOrEmpty(Columns) || string.IsNullOrEmpty(Rows))
            {
                hasErrors = true;
                return outOfRangeErrorMessage;
            }

            int.TryParse(Rows, out var rows);
            int.TryParse(Columns, out var columns);

            // if values match the already validated values, there is no need to revalidate.
            if (rows == lastValidatedRows && columns == lastValidatedColumns)
            {
                hasErrors = false;
                return string.Empty;
            }

            var rowsInRange = IsValueInRange(rows);
            var columnsInRange = IsValueInRange(columns);

            if (columnName != null)
            {
                switch (columnName)
                {
                    case "Rows":
                        error = rowsInRange ? string.Empty : outOfRangeErrorMessage;
                        break;
                    case "Columns":
                        error = columnsInRange ? string.Empty : outOfRangeErrorMessage;
                        break;
                }
            }

            if (error == string.Empty && rowsInRange && columnsInRange)
            {
                InitialiseForNewTemplate(wall, rows, columns);
            }
            else
                hasErrors = true;


            return error;
        }
    }
}
