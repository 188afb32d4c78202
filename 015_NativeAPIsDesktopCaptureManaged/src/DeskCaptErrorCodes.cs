/*
 * Result codes returned by the native capture functions. Zero means success; failures start at the
 * base and each later member is one higher, so INVALID_HANDLE is 0x011B0001.
 */
namespace NativeAPIs.DesktopCaptureManaged
{   
    /// <summary>
    /// Equivalent to enum DeskCaptErrorCodes in CaptTypes.h
    /// </summary>
    public enum DeskCaptErrorCode : int
    {
        DESKCAPT_ERROR_BASE                     = 0x011B0000,
        DESKCAPTERROR_NO_ERROR                  = 0,
        DESKCAPT_ERROR_UNKNOWN_ERROR            = DESKCAPT_ERROR_BASE,
        DESKCAPT_ERROR_INVALID_HANDLE,
        DESKCAPT_ERROR_BUFFER_TOO_SMALL,
        DESKCAPT_ERROR_INVALID_RECT,
        DESKCAPT_ERROR_INVALID_COLOUR,
        DESKCAPT_ERROR_INVALID_FLAGS,
        DESKCAPT_ERROR_API_ALREADY_LOADED,
    }
}
