/*
 * Contract for making a browser control from a browser type value.
 */
using Server.Domain.Enums;

namespace Server.Provider.BrowserControl.Interfaces
{
    public interface IBrowserControlFactory
    {
        INordeviaBrowserControl Create(BrowserControlType browserControlType);
    }
}
