namespace Client.WallManagement.ViewModels
{
    using System;
    using System.Windows.Input;

    using Client.Mvvm;
    using Client.Mvvm.Commands;

    using global::Core.Language.Interface.Language;

    using Diagnostics.Logging;

    /// <summary>
    /// ViewModel for handling the advanced server settings for diagnostic suite
    /// </summary>
    public class DiagnosticSuiteViewModel : ViewModelBase, IDiagnosticSuiteViewModel
    {
        /// <summary>
        /// The translate
        /// </summary>
        private readonly ITranslate translate;

        /// <summary>
        /// The client service
        /// </summary>
        private readonly IDiagnosticSuiteService diagnosticSuiteService;

        /// <summary>
        /// The host
        /// </summary>
        private string host;

        /// <summary>
        /// The port
        /// </summary>
        private ushort port;

        /// <summary>
        /// The server not configured message
        /// </summary>
        private string serverNotConfiguredMessage;

        /// <summary>
        /// The client not configured message
        /// </summary>
        private string clientNotConfiguredMessage;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagnosticSuiteViewModel"/> class.
        /// </summary>
        /// <param name="translate">The translate.</param>
        /// <param name="diagnosticSuiteService">The client service.</param>
        public DiagnosticSuiteViewModel(ITranslate translate, IDiagnosticSuiteService diagnosticSuiteService)
        {
            this.translate = translate;
            this.diagnosticSuiteService = diagnosticSuiteService;

            // Bind commands
            this.Launch = new RelayCommand(this.OnDiagnosticSuiteButtonClick);
            this.Download = new RelayCommand(this.OnDownloadButtonClicked);
        }

        /// <summary>
        /// Binding for the launch diagnostic suite button
        /// </summary>
        public ICommand Launch { get; set; }

        /// <summary>
        /// Binding for the download diagnostic suite button
        /// </summary>
        public ICommand Download { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance has client installed.
        /// </summary>
        public bool IsClientInstalled
        {
            get { return this.diagnosticSuiteService.ClientInstallation.Exists; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has server configuration.
        /// </summary>
        public bool HasServerConfiguration
        {
            get { return this.Port != 0 && !string.IsNullOrWhiteSpace(this.Host); }
        }

        /// <summary>
        /// Gets or sets the host.
        /// </summary>
        /// <value>
        /// The host.
        /// </value>
        public string Host
        {
            get
            {
                return this.host;
            }

            set
            {
                if (this.host == value)
                {
                    return;
                }
                this.host = value;
                this.OnPropertyChanged();
                this.OnPropertyChanged("IsClientInstalled");
                this.OnPropertyChanged("HasServerConfiguration");
                this.OnPropertyChanged("DiagnosticSuiteMessage");
            }
        }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        /// <value>
        /// The port.
        /// </value>
        public ushort Port
        {
            get
            {
                return this.port;
            }

            set
            {
                if (this.port == value)
                {
                    return;
                }
                this.port = value;
                this.OnPropertyChanged();
                this.OnPropertyChanged("IsClientInstalled");
                this.OnPropertyChanged("HasServerConfiguration");
                this.OnPropertyChanged("DiagnosticSuiteMessage");
            }
        }
               
        /// <summary>
        /// Gets a value indicating whether this instance can download.
        /// </summary>
        public bool CanDownload
        {
            get { return this.diagnosticSuiteService.CanDownload && !this.IsClientInstalled; }
        }

        /// <summary>
        /// Gets the diagnostic suite message.
        /// </summary>
        public string DiagnosticSuiteMessage
        {
            get
            {
                if (!this.HasServerConfiguration)
                {
                    return this.serverNotConfiguredMessage ?? (this.serverNotConfiguredMessage = this.translate.Element("DisplayControls", "ServerNotConfigured", "This server has not been configured to use the Diagnostic Suite, please speak to your systems administrator"));
                }

                if (!this.diagnosticSuiteService.ClientInstallation.Exists)
                {
                    return this.clientNotConfiguredMessage ?? (this.clientNotConfiguredMessage = this.translate.Element("DisplayControls", "ClientNotConfigured", "Please install Diagnostic Suite to access functionality related to server configuration and display control or speak to your systems administrator"));
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Handles the clicking of the diagnostic suite button.
        /// </summary>
        private async void OnDiagnosticSuiteButtonClick()
        {
            if (!this.HasServerConfiguration)
            {
                return;
            }

            // Execute command
            try
            {
                if (!await this.diagnosticSuiteService.LaunchClientApplication(this.Host, this.Port))
                {
                    this.OnPropertyChanged("IsClientInstalled");
                    this.OnPropertyChanged("CanDownload");
                    this.OnPropertyChanged("DiagnosticSuiteMessage");
                }
            }
            catch (Exception exception)
            {
                NativeDiagnostics.Exception(exception, "OnDiagnosticSuiteButtonClick");
            }
        }

        /// <summary>
        /// Called when [download button clicked].
        /// </summary>
        private void OnDownloadButtonClicked()
        {
            // Download via navigation
            this.diagnosticSuiteService.NavigateToDownloadLink();
        }
    }
}
