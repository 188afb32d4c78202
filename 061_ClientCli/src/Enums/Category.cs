namespace Client.Cli.Enums
{
    /// <summary>
    /// The category.
    /// </summary>
    public enum Category
    {
        /// <summary>
        /// The get.
        /// </summary>
        Get,

        /// <summary>
        /// The set.
        /// </summary>
        Set,

        /// <summary>
        /// The open.
        /// </summary>
        Open,

        /// <summary>
        /// The close.
        /// </summary>
        Close,

        /// <summary>
        /// The delete.
        /// </summary>
        Delete,

        /// <summary>
        /// The authentication.
        /// </summary>
        Authentication,

        /// <summary>
        /// The connection.
        /// </summary>
        Connection,

        /// <summary>
        /// The display control.
        /// </summary>
        DisplayControl,

        /// <summary>
        /// Wall based operations
        /// </summary>
        Wall
    }
}
