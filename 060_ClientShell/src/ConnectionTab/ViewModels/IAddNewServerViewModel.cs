/*
 * Contract for a view model that adds a server from typed address text, with a command and a
 * busy-indicator callback.
 */
namespace Client.Shell.ConnectionTab.ViewModels
{
    using System;
    using Client.Mvvm.Commands;

    public interface IAddNewServerViewModel
    {
        RelayCommand AddNewServerCommand { get; }

        string AddServerAddressText { get; set; }

        Func<bool, bool> SetBusyIndicator { get; set; }
    }
}
