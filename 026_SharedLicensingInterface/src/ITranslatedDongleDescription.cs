namespace Shared.Licensing.Interface
{
    /// <summary>
    /// This interface represents a service that translates the dongle in to an internationalised
    /// dongle description.
    /// </summary>
    public interface ITranslatedDongleDescription
    {
        /// <summary>
        /// IDs the Type of the dongle.
        /// </summary>
        /// <param name="licenseType">The license type.</param>
        /// <param name="isServerOnly">
        /// Whether Server Only Mode is on.
        /// </param>
        /// <returns>
        /// The dongle description translated into the appropriate UI Language if a translation exists else
        /// the result will be the one from the enum.
        /// </returns>
        string GetDongleType(DongleType licenseType, bool isServerOnly = false);
    }
}
