/*
 * Contract for a defaults view model that needs an explicit Initialise call.
 */
using Shared.Sources.Enums;

namespace DesktopServer.ServerOverview.ViewModels
{
    public interface IDefaultsViewModel
    {
        void Initialise();
    }
}
