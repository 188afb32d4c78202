namespace SecurityInfrastructure.Operations
{
    /// <summary>
    /// Defines and Interface for interacting with and changing the state of URM via the URM Registry.
    /// </summary>
    public interface IUrmRegistryStatusOperations
    {
        /// <summary>
        /// Attempts to enable URM back on.
        /// </summary>
        void Enable();

        /// <summary>
        /// Attempts to disable URM.
        /// </summary>
        void Disable();
    }
}
