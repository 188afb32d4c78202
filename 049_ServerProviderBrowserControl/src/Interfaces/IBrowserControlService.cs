/*
 * Contract for tying browser controls to source instances: set up the service, preallocate a
 * control of a given type with an optional address, fetch it later, and handle its disposal.
 */
using Server.Domain.Enums;
using Server.Domain.Models.Sources;

namespace Server.Provider.BrowserControl.Interfaces
{
    public interface IBrowserControlService
    {
        void Initialise();
        void PreallocateBrowserControlForSourceInstance(ISourceInstance sourceInstance, BrowserControlType browserControlType, string webAddress = null);
        INordeviaBrowserControl GetBrowserControlForSourceInstance(ISourceInstance sourceInstance);
        void HandleBrowserControlDisposalForSourceInstance(ISourceInstance sourceInstance);

    }
}
