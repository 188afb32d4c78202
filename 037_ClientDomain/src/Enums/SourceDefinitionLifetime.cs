namespace Client.Domain.Enums
{
    /// <summary>
    /// Enum for SourceDefinition Lifetimes
    /// </summary>
    public enum SourceDefinitionLifetime
    {
        /// <summary>
        /// Permanent source definitions only get deleted manually.
        /// </summary>
        Permanent = 0,

        /// <summary>
        /// Deletes the source definition after the last window linked to it is closed.
        /// </summary>
        DeleteOnLastWindowClose = 1,

        Transient = 2,

        /// <summary>
        /// The lifetime is not known.
        /// </summary>
        Unknown = 3,
    }
}
