/*
 * Reports whether streaming is supported and lets callers dispose of the service.
 */
namespace Shared.Native.Services.Interfaces
{
    public interface ISqxCapabilitiesService
    {
        bool IsStreamingSupported();
        void Dispose();
    }
}
