/*
 * Checks the arguments and passes a content change to the display window, logging the target
 * window handle first.
 */
using System.Threading.Tasks;
using Core.Utility;
using Diagnostics.Logging;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Operations.Interfaces;

namespace Server.Service.WallController.Operations
{
    public class SetContentOperation : ISetContentOperation
    {
        public async Task SetContentAsync(IDisplayWindow window, IDisplayRegion region, ISourceInstance targetSourceItem)
        {
            // The log line runs before the null checks and uses null-conditional access, so a null
            // window logs an empty handle instead of throwing.
            NativeDiagnostics.Log( "SetContentOperation::SetContentAsync - Window:" + window?.Region?.WindowHandle);
            ValueGuard.ThrowIfNull(window, nameof(window));
            // The region is not checked here and is passed to the window as given.
            ValueGuard.ThrowIfNull(targetSourceItem, nameof(targetSourceItem));

            await window.SetContentAsync(region, targetSourceItem);
        }
    }
}
