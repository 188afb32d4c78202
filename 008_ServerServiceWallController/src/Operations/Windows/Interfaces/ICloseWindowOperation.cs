/*
 * Declares asynchronous closing of one window by handle, of a window's sources, of all windows,
 * and of every window holding a given source definition. It also declares deletion of a transient
 * source by Guid.
 */
using Server.Domain.Models.Sources.Definitions;
using Server.Service.WallController.Interface.DisplayWindow;
using System;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Windows.Interfaces
{
    public interface ICloseWindowOperation
    {
        /// <summary>
        /// Callers that omit enforceSecurity pass false.
        /// </summary>
        Task CloseWindowAsync(string windowHandle, bool enforceSecurity = false);

        Task CloseWindowSourcesAsync(IDisplayWindow window);

        /// <summary>
        /// Callers that omit suppressLastOpenLayoutChange pass false.
        /// </summary>
        Task CloseAllWindowsAsync(bool suppressLastOpenLayoutChange = false);

        Task CloseAllWindowsContainingSourceDefinitionAsync(ISourceDefinition sourceDefinition);

        Task DeleteTransientSourceForWindowInError(Guid sourceId);
    }
}
