/*
 * Lets the user type a server address in a popup and registers it through the connection
 * management service. AddNewServerCommand closes the popup, brackets the asynchronous add with
 * calls to SetBusyIndicator, and then clears the form. Cancel only clears the form. Both paths
 * share ResetControl, which empties the address and closes the popup.
 */
using System;
using System.Threading.Tasks;
using Client.Core.Interface.Services;
using Client.Mvvm;
using Client.Mvvm.Commands;

namespace Client.Shell.ConnectionTab.ViewModels
{
    public class AddNewServerViewModel : ViewModelBase, IAddNewServerViewModel
    {
        private readonly IServerConnectionManagementService serverConnectionManagementService;
        private string addServerAddressText;
        private bool isAddNewServerPopupOpen;

        public AddNewServerViewModel
        (
            IServerConnectionManagementService serverConnectionManagementService
        )
        {
            this.serverConnectionManagementService = serverConnectionManagementService;

            // The popup closes before the busy indicator turns on, so the indicator shows over the
            // view rather than under the popup. SetBusyIndicator may be unset, and its return
            // value is ignored.
            this.AddNewServerCommand = new RelayCommand(async () =>
            {
                this.IsAddNewServerPopupOpen = false;

                this.SetBusyIndicator?.Invoke(true);
                await OnAddNewServerCommand();
                this.SetBusyIndicator?.Invoke(false);
            });
            this.CancelAddNewServerCommand = new RelayCommand(OnCancelAddNewServerCommand);
        }

        public RelayCommand AddNewServerCommand { get; }
        public RelayCommand CancelAddNewServerCommand { get; }

        public Func<bool, bool> SetBusyIndicator { get; set; }

        public string AddServerAddressText
        {
            get => this.addServerAddressText;
            set
            {
                // The value is stored trimmed, so it must be non-null; ResetControl passes
                // string.Empty.
                this.addServerAddressText = value.Trim();
                
                OnPropertyChanged(nameof(AddServerAddressText));
            }
        }

        public bool IsAddNewServerPopupOpen
        {
            get => this.isAddNewServerPopupOpen;
            set
            {
                this.isAddNewServerPopupOpen = value;
                OnPropertyChanged(nameof(IsAddNewServerPopupOpen));
            }
        }

        private void OnCancelAddNewServerCommand()
        {
            ResetControl();
        }

        private async Task OnAddNewServerCommand()
        {
            // Because the stored text is already trimmed, whitespace-only input such as "   "
            // becomes "" and is rejected here without calling the service.
            if (string.IsNullOrEmpty(this.addServerAddressText))
                return;

            await this.serverConnectionManagementService.AddManualServer(this.AddServerAddressText);
            ResetControl();
        }

        private void ResetControl()
        {
            AddServerAddressText = string.Empty;
            IsAddNewServerPopupOpen = false;
        }
    }
}
