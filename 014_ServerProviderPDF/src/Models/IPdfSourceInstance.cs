using Server.Domain.Enums;
using Server.Domain.Models.Sources;
using Server.Provider.BrowserControl.UserControls;
using Server.Provider.Utility;

namespace Server.Provider.PDF.Models
{
    /// <summary>
    /// Interface for <see cref="PdfSourceInstance"/>.
    /// </summary>
    public interface IPdfSourceInstance : ISourceInstance
    {
        /// <summary>
        /// The <see cref="ProviderSourceWrapper"/> for this instance
        /// </summary>
        ProviderSourceWrapper ProviderSourceWrapper { get; }

        /// <summary>
        /// The PDF view mode of the PDF file.
        /// </summary>
        PdfViewMode ViewMode { get; }

        /// <summary>
        /// The page number to be displayed when the PDF file is opened.
        /// </summary>
        int PageNumber { get; }

        /// <summary>
        /// The vertical offset to be used for display when the PDF file is opened.
        /// </summary>
        int VerticalOffset { get; }

        /// <summary>
        /// The horizontal offset to be used for display when the PDF file is opened.
        /// </summary>
        int HorizontalOffset { get; }

        /// <summary>
        /// The zoom level to be used for display when the PDF file is opened.
        /// </summary>
        int Zoom { get; }

        /// <summary>
        /// Indicates if toolbar is to be enabled by default when the PDF file is opened.
        /// </summary>
        bool ToolbarEnabled { get; }

        /// <summary>
        /// Sets the specified PDF view mode to the webbrowser control.
        /// </summary>
        /// <param name="viewMode">PDF viewmode.</param>
        void SetViewMode(PdfViewMode viewMode);

        /// <summary>
        /// Sets the page number to be displayed when the PDF file is opened in the webbrowser control.
        /// </summary>
        /// <param name="pageNumber">PDF Page number to be displayed when a PDF file is opened.</param>
        void SetPageNumber(int pageNumber);

        /// <summary>
        /// Sets the vertical offset to be used for display in the webbrowser control when the PDF file is opened.
        /// </summary>
        /// <param name="vOffset">PDF veritcal offset when a PDF file is opened.</param>
        void SetVerticalOffset(int vOffset);

        /// <summary>
        /// Sets the horizontal offset to be used for display in the webbrowser control when the PDF file is opened.
        /// </summary>
        /// <param name="hOffset">PDF horizontal offset to be used for display when a PDF file is opened.</param>     
        void SetHorizontalOffset(int hOffset);

        /// <summary>
        /// Sets zoom level to be used for display in the webbrowser control when the PDF file is opened.
        /// </summary>
        /// <param name="zoom">Zoom level to be used for display when a PDF file is opened.</param>       
        void SetZoom(int zoom);

        /// <summary>
        /// Sets the webbrowser control to be usable when the PDF file is opened.
        /// </summary>
        /// <param name="toolbarEnabled">Indicates if toolbar is to be enabled by default when the PDF file is opened. </param>
        void SetToolbarEnabled(bool toolbarEnabled);

        /// <summary>
        /// Sets the open param for PDF.
        /// </summary>
        /// <param name="viewMode">PDF viewmode.</param>
        /// <param name="pageNumber">PDF Page number to be displayed when a PDF file is opened.</param>
        /// <param name="vOffset">PDF veritcal offset when a PDF file is opened.</param>
        /// <param name="hOffset">PDF horizontal offset when a PDF file is opened.</param>
        /// <param name="zoom">Zoom level to be used for display when a PDF file is opened.</param>
        /// <param name="toolbarEnabled">Indicates if toolbar is to be enabled by default when the PDF file is opened. </param>
        void SetOpenParam(PdfViewMode viewMode, int pageNumber, int vOffset, int hOffset, int zoom, bool toolbarEnabled);

        /// <summary>
        /// Sets the control references for a <see cref="PdfSourceInstance"/>.
        /// </summary>
        /// <param name="browser">The <see cref="ChromiumWebBrowserControl"/> instance used to display the PDF.</param>
        /// <param name="providerSourceWrapper">This instance</param>
        void InitialiseControls(ChromiumWebBrowserControl browser, ProviderSourceWrapper providerSourceWrapper);
    }
}
