namespace Client.Cli.Enums
{
    /// <summary>
    /// The usage target.
    /// </summary>
    public enum UsageTarget
    {
        /// <summary>
        /// The help.
        /// </summary>
        Help,

        /// <summary>
        /// The local query.
        /// </summary>
        LocalQuery,
        
        /// <summary>
        /// The remote query.
        /// </summary>
        RemoteQuery,

        /// <summary>
        /// The connection parameter.
        /// </summary>
        ConnectionParameter,

        /// <summary>
        /// The authentication parameter.
        /// </summary>
        AuthenticationParameter,

        /// <summary>
        /// The remote command.
        /// </summary>
        RemoteCommand
    }
}
