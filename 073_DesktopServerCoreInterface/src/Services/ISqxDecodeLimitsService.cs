/*
 * Declares Dispose directly rather than through IDisposable, so using blocks cannot call it.
 */
namespace DesktopServer.Core.Interface.Services
{
    public interface ISqxDecodeLimitsService
    {
        void SetLicenseLimits();
        void Dispose();
    }
}
