/*
 * Declares a tab document for one wall connection, with its address, name, status message,
 * connecting and connected flags, a reconnect command and the wall view model; InitialiseAsync
 * takes wall information and returns Task<bool>.
 */
using Client.Controls;
using Client.Core.Interface.Models;
using Client.Mvvm.Commands;

using System;
using System.Threading.Tasks;

namespace Client.Shell.ViewModels
{
    public interface IWallConnectionViewModel : ITabDocument
    {
        Client.Shell.ViewModels.IWallViewModel WallViewModel { get; }
        Uri WallAddress { get; }
        string WallName { get; }
        string StatusMessage { get; }
        bool Connected { get; }
        bool IsConnecting { get; }
        RelayCommand ReconnectCommand { get; }

        Task<bool> InitialiseAsync(WallInformation wallInformation);
    }
}
