namespace Shared.Licensing.Interface
{
    /// <summary>
    /// An interface to query whether the current display driver version is the correct driver version.
    /// </summary>
    public interface IDisplayDriverCheck
    {
        /// <summary>
        /// Gets a value indicating whether this driver is wddm.
        /// </summary>
        bool IsWddm { get; }

        /// <summary>
        /// Gets the minimum required driver version.
        /// </summary>
        string MinimumRequiredVersion { get; }

        /// <summary>
        /// Initialises the object. Needed for dependency injection of post constructor parameters.
        /// </summary>
        void Initialise();

        /// <summary>
        /// Checks whether this is a nordevia display driver (i.e. not XP or 2000
        /// or a GDI display driver.
        /// If not display driver is installed then it returns false.
        /// </summary>
        /// <remarks>
        /// With the introduction of the driverless visualiser or Headless Display mode this aligns with.
        ///     going forward with the directx rendering only, this will always return true.
        /// </remarks>
        /// <returns>
        /// True if one or more Nordevia Display adapters is installed, false
        /// if not.
        /// </returns>
        bool IsNordeviaDisplayDriver();

        /// <summary>
        /// Checks whether the driver version is the correct driver version.
        /// </summary>
        /// <returns>True if the driver version is equal or greater than the required driver version, else false.</returns>
        bool IsCorrectDriverVersion();
    }
}
