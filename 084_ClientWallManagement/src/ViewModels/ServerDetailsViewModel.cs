/*
 * Exposes server licence and web UI details from the editor context for display. Initialise stores
 * the context, listens for DesktopServerInformation changes and computes the translated licence
 * type, which is recomputed with the dongle number whenever that information changes.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Input;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.WallManagement.Models;
using Shared.Licensing.Interface;

namespace Client.WallManagement.ViewModels
{
    public class ServerDetailsViewModel : ViewModelBase, IServerDetailsViewModel
    {
        private readonly ITranslatedDongleDescription translatedDongleDescription;
        private readonly IDiagnosticSuiteViewModel diagnosticSuiteViewModel;
        private IEditorContext editorContext;

        public ServerDetailsViewModel(ITranslatedDongleDescription translatedDongleDescription, IDiagnosticSuiteViewModel diagnosticSuiteViewModel)
        {
            this.translatedDongleDescription = translatedDongleDescription;
            this.diagnosticSuiteViewModel = diagnosticSuiteViewModel;
        }

        /// <summary>
        /// This is empty if there is no context yet or no server information, so it can be bound
        /// before Initialise.
        /// </summary>
        public string DongleNumber => editorContext?.DesktopServerInformation?.SerialNumber ?? string.Empty;

        public string LicenseType { get; private set; }

        /// <summary>
        /// These read editorContext directly, so they are only valid after Initialise.
        /// </summary>
        public bool IsWebUiSupported => editorContext.IsWebUiSupported;
        public string WebUiLink => $"http://{editorContext.ServerAddress}:{editorContext.ServerPort}/web";
        public IDiagnosticSuiteViewModel DiagnosticSuite => diagnosticSuiteViewModel;

        /// <summary>
        /// Each read returns a new command that hands the web UI address to Process.Start, which
        /// opens it.
        /// </summary>
        public ICommand LaunchHyperlink => new RelayCommand(() => { Process.Start(WebUiLink); });

        public void Initialise(IEditorContext editorContext)
        {
            this.editorContext = editorContext;
            this.editorContext.PropertyChanged += EditorContextOnPropertyChanged;

            SetTranslatedLicenseType();
        }

        /// <summary>
        /// Only DesktopServerInformation matters here, because both the licence type and the dongle
        /// number come from it.
        /// </summary>
        private void EditorContextOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IEditorContext.DesktopServerInformation))
            {
                SetTranslatedLicenseType();
                OnPropertyChanged(nameof(DongleNumber));
            }
        }

        /// <summary>
        /// LicenseType has a private setter that does not notify, so the notification is raised
        /// here after the translated value is stored.
        /// </summary>
        private void SetTranslatedLicenseType()
        {
            var serverInfo = editorContext.DesktopServerInformation;
            LicenseType = translatedDongleDescription.GetDongleType(serverInfo.LicenseType, false);
            OnPropertyChanged(nameof(LicenseType));
        }
    }
}
