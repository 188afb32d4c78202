using Server.Domain.Enums;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Server.Provider.BrowserControl.UserControls;
using Server.Provider.PDF.Properties;
using Server.Provider.Utility;

namespace Server.Provider.PDF.Models
{
    /// <summary>
    /// PDF-specific implementation of <see cref="ISourceInstance{TSourceDefinition}"/>.
    /// </summary>
    public class PdfSourceInstance : SourceInstance<IPdfSourceDefinition>, IPdfSourceInstance
    {
        /// <inheritdoc />
        public PdfSourceInstance(IPdfSourceDefinition sourceDefinition)
            : base(sourceDefinition)
        {

        }

        #region Control References

        /// <summary>
        /// The WebBrowser control rendering the given PDF file.
        /// </summary>
        private ChromiumWebBrowserControl BrowserControl { get; set; }

        /// <summary>
        /// The <see cref="ProviderSourceWrapper"/> for this instance
        /// </summary>
        public ProviderSourceWrapper ProviderSourceWrapper { get; private set; }

        #endregion Control References

        #region Properties

        /// <summary>
        /// The PDF view mode of the PDF file.
        /// </summary>
        public PdfViewMode ViewMode { get; private set; }

        /// <summary>
        /// The page number to be displayed when the PDF file is opened.
        /// </summary>
        public int PageNumber { get; private set; }

        /// <summary>
        /// The vertical offset to be used for display when the PDF file is opened.
        /// </summary>
        public int VerticalOffset { get; private set; }

        /// <summary>
        /// The horizontal offset to be used for display when the PDF file is opened.
        /// </summary>
        public int HorizontalOffset { get; private set; }

        /// <summary>
        /// The zoom level to be used for display when the PDF file is opened.
        /// </summary>
        public int Zoom { get; private set; }

        /// <summary>
        /// Indicates if toolbar is to be enabled by default when the PDF file is opened.
        /// </summary>
        public bool ToolbarEnabled { get; private set; }

        #endregion Properties

        #region Methods
        /// <summary>
        /// Sets the specified PDF view mode to the webbrowser control.
        /// </summary>
        /// <param name="viewMode">PDF viewmode.</param>
        public void SetViewMode(PdfViewMode viewMode)
        {
            ViewMode = viewMode;
            GenerateCustomHtmlForEmbeddedPdf();
        }

        /// <summary>
        /// Sets the page number to be displayed when the PDF file is opened in the webbrowser control.
        /// </summary>
        /// <param name="pageNumber">PDF Page number to be displayed when a PDF file is opened.</param>
        public void SetPageNumber(int pageNumber)
        {
            PageNumber = pageNumber;
            GenerateCustomHtmlForEmbeddedPdf();
        }

        /// <summary>
        /// Sets the vertical offset to be used for display in the webbrowser control when the PDF file is opened.
        /// </summary>
        /// <param name="vOffset">PDF veritcal offset when a PDF file is opened.</param>
        public void SetVerticalOffset(int vOffset)
        {
            VerticalOffset = vOffset;
            GenerateCustomHtmlForEmbeddedPdf();
        }

        /// <summary>
        /// Sets the horizontal offset to be used for display in the webbrowser control when the PDF file is opened.
        /// </summary>
        /// <param name="hOffset">PDF horizontal offset to be used for display when a PDF file is opened.</param>
        public void SetHorizontalOffset(int hOffset)
        {
            HorizontalOffset = hOffset;
            GenerateCustomHtmlForEmbeddedPdf();
        }

        /// <summary>
        /// Sets zoom level to be used for display in the webbrowser control when the PDF file is opened.
        /// </summary>
        /// <param name="zoom">Zoom level to be used for display when a PDF file is opened.</param>
        public void SetZoom(int zoom)
        {
            Zoom = zoom;
            GenerateCustomHtmlForEmbeddedPdf();
        }

        /// <summary>
        /// Sets the webbrowser control to be usable when the PDF file is opened.
        /// </summary>
        /// <param name="toolbarEnabled">Indicates if toolbar is to be enabled by default when the PDF file is opened. </param>
        public void SetToolbarEnabled(bool toolbarEnabled)
        {
            ToolbarEnabled = toolbarEnabled;
            GenerateCustomHtmlForEmbeddedPdf();
        }

        /// <summary>
        /// Sets the open param for PDF.
        /// </summary>
        /// <param name="viewMode">PDF viewmode.</param>
        /// <param name="pageNumber">PDF Page number to be displayed when a PDF file is opened.</param>
        /// <param name="vOffset">PDF veritcal offset when a PDF file is opened.</param>
        /// <param name="hOffset">PDF horizontal offset when a PDF file is opened.</param>
        /// <param name="zoom">Zoom level to be used for display when a PDF file is opened.</param>
        /// <param name="toolbarEnabled">Indicates if toolbar is to be enabled by default when the PDF file is opened. </param>
        public void SetOpenParam(PdfViewMode viewMode, int pageNumber, int vOffset, int hOffset, int zoom, bool toolbarEnabled)
        {
            ViewMode = viewMode;
            PageNumber = pageNumber;
            VerticalOffset = vOffset;
            HorizontalOffset = hOffset;
            Zoom = zoom;
            ToolbarEnabled = toolbarEnabled;
            GenerateCustomHtmlForEmbeddedPdf();
        }

        /// <summary>
        /// Sets the control references for a <see cref="PdfSourceInstance"/>.
        /// </summary>
        /// <param name="browser">The <see cref="ChromiumWebBrowserControl"/> instance used to display the PDF.</param>
        /// <param name="providerSourceWrapper">This instance</param>
        public void InitialiseControls(ChromiumWebBrowserControl browser, ProviderSourceWrapper providerSourceWrapper)
        {
            BrowserControl = browser;
            ProviderSourceWrapper = providerSourceWrapper;
            GenerateCustomHtmlForEmbeddedPdf();
        }

        /// <summary>
        /// Method to generate the custom html to display the PDf file in the control.
        /// </summary>
        private void GenerateCustomHtmlForEmbeddedPdf()
        {
            string customHtml = Resources.CustomHtml1 + SourceDefinition.Filepath.FullName;
            customHtml = customHtml + "#page=" + PageNumber.ToString();
            switch (ViewMode)
            {
                case PdfViewMode.FitV:
                    {
                        customHtml = customHtml + "&view=FitV," + HorizontalOffset.ToString();
                        break;
                    }

                case PdfViewMode.FitH:
                    {
                        customHtml = customHtml + "&view=FitH," + VerticalOffset.ToString();
                        break;
                    }
                case PdfViewMode.Zoom:
                    {
                        customHtml = customHtml + "&zoom=" + Zoom.ToString() + "," + HorizontalOffset.ToString() + "," + VerticalOffset.ToString();
                        break;
                    }

                default:
                    {
                        customHtml += "&view=Fit";
                        break;
                    }
            }

            if (!ToolbarEnabled)
            {
                customHtml += "&toolbar=0";
            }

            customHtml += Resources.CustomHtml2;

            BrowserControl.SetCustomHtml(customHtml, SourceDefinition.Filepath.FullName);
        }

        #endregion  Methods
    }
}
