/*
 * Declares a synchronous Initialise call and a SolletroDesktopInitialised event.
 */
using System;

namespace DesktopServer.Core.Interface.Services
{
    public interface ISolletroDesktopService
    {
        event EventHandler SolletroDesktopInitialised;

        void Initialise();
    }
}
