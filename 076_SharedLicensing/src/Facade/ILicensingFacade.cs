/*
 * Declares the queries a licensing backend answers: feature flags, licence state, decode limit,
 * serial number, wall-control version, dongle type and whether the install is server-only.
 */
using Shared.Licensing.Interface;

namespace Shared.Licensing.Facade
{
    public interface ILicensingFacade
    {
        bool IsMultiwallSupported();

        bool IsUserRightsManagementSupported();

        bool AreUnlimitedDecodeStreamsSupported();

        bool IsLicensed();

        int GetMaximumNumberOfDecodes();

        string GetSerialNumber();

        int GetSupportedWallControlVersion();

        DongleType GetDongleType();

        bool IsServerOnly();
    }
}
