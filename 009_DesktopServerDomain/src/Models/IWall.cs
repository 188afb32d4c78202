/*
 * Contract for a running or stoppable wall. It exposes the wall's config, its attached process and
 * process id, its operational state, its screens and a SignalR connection id.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Shared.Data.Enums;

namespace DesktopServer.Domain.Models
{
    public interface IWall
    {
        event PropertyChangedEventHandler PropertyChanged;
        System.Guid Id { get; }
        WallConfig WallConfig { get; }
        IWallProcess WallProcess { get; }
        int WallProcessId { get; }
        WallOperationalState OperationalState { get; set; }
        string SignalRConnectionId { get; }
        IReadOnlyList<Screen> Screens { get; }
        void SetWallServerProcess(IWallProcess wallProcess);
        /// <summary>
        /// In Wall, Id and the other config-backed members read WallConfig, so Initialise must be
        /// called before they are used.
        /// </summary>
        void Initialise(WallConfig wallConfig);
        Task InitiateShutdownAsync();
        void SetWallScreens(IReadOnlyList<Screen> screens);
        void SetSignalRConnectionId(string connectionId);
        void ClearSignalRConnectionId();
    }
}
