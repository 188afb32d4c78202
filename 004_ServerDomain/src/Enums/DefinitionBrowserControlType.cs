namespace Server.Domain.Enums
{
    public enum DefinitionBrowserControlType
    {
        /// <summary>
        /// Use the wall default. (Chromium or Edge if supported)
        /// </summary>
        Default,

        /// <summary>
        /// Use Chromium CEF
        /// </summary>
        Chromium,

        /// <summary>
        ///     Use HTMLViewer
        /// </summary>
        Legacy,

        /// <summary>
        /// Use Chromium Edge
        /// </summary>
        Edge
    }
}
