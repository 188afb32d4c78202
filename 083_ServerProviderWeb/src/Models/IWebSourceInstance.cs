/*
 * Declares what a web source instance exposes beyond ISourceInstance: its browser control and the
 * wrapper that hosts it.
 */
using System.Windows.Controls;
using Server.Domain.Models.Sources;
using Server.Provider.Utility;
using Server.Provider.BrowserControl.Interfaces;

namespace Server.Provider.Web.Models
{
    public interface IWebSourceInstance : ISourceInstance
    {
        INordeviaBrowserControl NordeviaBrowserControl { get; set; }
        ProviderSourceWrapper ProviderSourceWrapper { get; set; }
        /// <summary>
        /// WebSourceInstance returns ProviderSourceWrapper here, creating and storing one on first
        /// read if none is set.
        /// </summary>
        ContentControl BrowserControlHost { get; }
    }
}
