/*
 * Lists the ways a PDF page is fitted or zoomed; Fit is the zero default.
 */
namespace Server.Domain.Enums
{
    public enum PdfViewMode
    {
        Fit,

        FitV,

        FitH,

        Zoom
    }
}
