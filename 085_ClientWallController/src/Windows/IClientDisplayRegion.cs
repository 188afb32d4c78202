/*
 * Declares the contract for a client-side display region, extending IDisplayRegion and
 * IClientTemplateCell. It is tied to a wall and exposes capability flags. Async window actions
 * cover maximise, restore, bring to front, send to back and close. Callbacks can be switched on
 * and off.
 */
using System;
using System.Threading.Tasks;
using Client.Domain.Models;
using Client.Domain.Sources.Interfaces;

namespace Client.WallController.Windows
{
    public interface IClientDisplayRegion : IDisplayRegion, IClientTemplateCell
    {
        bool IsMaximised { get; set; }
        System.Guid DisplayRegionId { get; set; }
        bool SupportsOsd { get; }
        bool SupportsColouredBorders { get; }
        bool CallbacksEnabled { get; }
        IWall Wall { get; }
        Task MaximizeAsync();
        Task RestoreAsync();
        Task BringToFrontAsync();
        Task SendToBackAsync();
        Task CloseWindowAsync();
        Task UpdateStreamingStatus(ISourceDefinition source);
        void EnableCallbacks();
        void DisableCallbacks();
        bool InternalRegionEqualTo(IDisplayRegion region);
        void RenameSource(Guid definitionId, string newName);
        void OpenRemoteConnection();
    }
}
