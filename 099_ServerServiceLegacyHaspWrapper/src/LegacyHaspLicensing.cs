/*
 * Stand-in for the hardware licence dongle, a device that is not here. It finds no dongle, so every
 * query fails: Licensing turns the failure into a LicensingException and the licence check refuses.
 */
using System;
using Shared.Licensing.Facade;
using Shared.Licensing.Interface;

namespace Server.Service.LegacyHaspWrapper
{
    public class LegacyHaspLicensing : ILicensingFacade
    {
        public bool IsMultiwallSupported() => throw DongleNotFound();

        public bool IsUserRightsManagementSupported() => throw DongleNotFound();

        public bool AreUnlimitedDecodeStreamsSupported() => throw DongleNotFound();

        public bool IsLicensed() => throw DongleNotFound();

        public int GetMaximumNumberOfDecodes() => throw DongleNotFound();

        public string GetSerialNumber() => throw DongleNotFound();

        public int GetSupportedWallControlVersion() => throw DongleNotFound();

        public DongleType GetDongleType() => throw DongleNotFound();

        public bool IsServerOnly() => throw DongleNotFound();

        private static Exception DongleNotFound()
        {
            return new InvalidOperationException("No licence dongle found");
        }
    }
}
