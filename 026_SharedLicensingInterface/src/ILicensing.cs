namespace Shared.Licensing.Interface
{
    /// <summary>
    /// Licensing API which takes in account the untested WallControl versions.
    /// </summary>
    /// <remarks>
    /// When there is a LicensingException the licensing component logs everything it knows, that is send on to the calling application, e.g.
    /// WallControl, which will have the opportunity to log everything it knows that is unique to that application.
    /// </remarks>
    public interface ILicensing
    {
        /// <summary>
        /// Gets a value indicating whether if decodes are limited.
        /// </summary>
        bool AreDecodesUnLimited { get; }

        /// <summary>
        /// Does product support multi wall.
        /// </summary>
        /// <returns>True if it does.</returns>
        bool IsMultiwallSupported();

        /// <summary>
        /// Checks for a licensed product. ie Dongle present.
        /// </summary>
        /// <returns>True if a Licensed Dongle is present.</returns>
        bool IsProductLicensed();

        /// <summary>
        /// Gets the maximum current number of decodes.
        /// ie. Threads assigned to Umi Instances. There is a one-to-one
        /// relationship between percussion output windows and threads,
        /// and 1 or more threads per source.
        /// </summary>
        /// <returns>The maximum number of decodes allowed.</returns>
        int GetMaximumNumberOfDecodes();

        /// <summary>
        /// Does the verion of the dongle support User Rights Management
        /// </summary>
        /// <returns>True if User Rights Management is supported</returns>
        bool IsUserRightsManagementSupported();

        /// <summary>
        /// Gets the serial number of the Green Dongle
        /// </summary>
        /// <returns>A string containing the serial number of the
        /// Green dongle currently connected to the computer.</returns>
        string GetSerialNumber();

        /// <summary>
        /// Retrieves the type of connected dongle.
        /// </summary>
        /// <returns>the type of connected dongle.</returns>
        DongleType GetDongleType();

        /// <summary>
        /// Checks whether a Dongle is connected to the computer.
        /// </summary>
        /// <returns>True if a connected Dongle is found, else false.</returns>
        bool IsDonglePresent();

        /// <summary>
        /// Tells if Server Only Mode is on.
        /// </summary>
        /// <returns>True for Server only. </returns>
        bool IsServerOnly();

        /// <summary>
        /// Tells if the dongle has enterprise capabilities.
        /// </summary>
        /// <returns>True of the dongle has enterprise level capabilities.</returns>
        bool IsEnterpriseLevelDongle();
    }
}
