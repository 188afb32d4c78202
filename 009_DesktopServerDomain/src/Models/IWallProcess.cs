/*
 * Contract for the external process behind a wall. Wall subscribes to its three events to move
 * between Starting, Running and Stopped.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace DesktopServer.Domain.Models
{
    public interface IWallProcess
    {
        event EventHandler ProcessExited;

        event EventHandler StartupInitiated;

        event EventHandler StartupComplete;

        int ProcessId { get; }
        void StartWallProcess(IWall wall, ProcessStartInfo processStartInfo);
        Task InitiateShutdownAsync();
    }
}
