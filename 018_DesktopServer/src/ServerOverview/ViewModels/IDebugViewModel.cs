/*
 * Exposes the command that reloads every wall configuration from the debug view.
 */
using DesktopServer.Domain.Models;
using GalaSoft.MvvmLight.CommandWpf;

namespace DesktopServer.ServerOverview.ViewModels
{
    public interface IDebugViewModel
    {
        RelayCommand ReloadAllWallConfigsCommand { get; }
    }
}
