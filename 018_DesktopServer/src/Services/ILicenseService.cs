/*
 * Exposes one call that checks the product license and returns nothing.
 */
namespace DesktopServer.Services
{
    public interface ILicenseService
    {
        void VerifyProductLicense();
    }
}
