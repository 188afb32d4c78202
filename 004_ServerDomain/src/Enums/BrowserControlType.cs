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
        PDF,

        /// <summary>
        /// The browser drawn through the window's accelerated rendering (Chromium CEF)
        /// </summary>
        Accelerated2D = Chromium,

        /// <summary>
        /// The browser without offsets or zoom (HTMLViewer)
        /// </summary>
        Web2D = Legacy
    }
}
