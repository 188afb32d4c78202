/*
 * Declares how an on-demand stream is obtained for an RGB input, how such a stream is stopped, and
 * how the controller is disposed.
 */
using NativeAPIs.SQXEasy.Interfaces;

namespace DesktopServer.SQXStreamServer.Interface.Services
{
    /// <summary>
    /// Provides stream handling capabilities 
    /// </summary>
    public interface ISqxStreamController
    {
        IOnDemandSqxStream GetSqxStreamForRgbInput(string input, bool useFriendlyName = false);

        void StopSqxStream(IOnDemandSqxStream onDemandSqxStream);

        void Dispose();
    }
}
