namespace Server.Domain.Enums
{
    public enum BrowserControlType
    {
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
        Edge,

        /// <summary>
        /// Use Chromium CEF to show a PDF file
        /// </summary>
        PDF
    }
}
