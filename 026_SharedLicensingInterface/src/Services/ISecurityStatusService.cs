namespace Shared.Licensing.Interface.Services
{
    /// <summary>
    /// Defines an interface providing the capability to query whether the current state of User Rights management
    /// (URM).
    /// </summary>
    public interface ISecurityStatusService
    {
        /// <summary>
        /// Gets a value indicating whether URM is active, i.e. the feature is enabled and supported.
        /// </summary>
        bool IsUrmActive { get; }

        /// <summary>
        /// Returns whether URM is enabled in software.
        /// </summary>
        /// <remarks>The result of this is calculated at the point of construction and will not change.</remarks>
        /// <returns>True if URM is enabled.</returns>
        bool IsUrmEnabled();

        /// <summary>
        /// Returns whether URM is supported by the hardware.
        /// </summary>
        /// <remarks>The result of this is calculated at the point of construction and will not change.</remarks>
        /// <returns>True if the hardware supports URM.</returns>
        bool IsUrmSupported();
    }
}
