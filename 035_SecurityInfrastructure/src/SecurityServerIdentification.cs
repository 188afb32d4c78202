namespace SecurityInfrastructure
{
    /// <summary>
    /// Represents the data for the current Security service.
    /// </summary>
    public class SecurityServerIdentification : ISecurityServerIdentification
    {
        // ** IMPORTANT - This GUID constant should be added to the SecurityServiceGuidConstants.cs file when the below value changes **
        private static readonly string SecurityServiceGuid = "5DBB743C-FFB7-444F-8945-7E3BF5608FE5";

        /// <summary>
        /// Gets the unique identifier for the current service.
        /// </summary>
        public string Guid => SecurityServiceGuid;
    }
}
