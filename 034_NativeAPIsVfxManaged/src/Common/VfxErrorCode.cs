/*
 * Error codes: INVALID_HANDLE is OSD_ERROR_BASE plus one; no-error is zero.
 */
namespace NativeAPIs.VfxManaged.Common
{
    public enum VfxErrorCode
    {
        OSD_ERROR_BASE = 2555904,
        OSDERROR_NO_ERROR = 0,
        OSDERROR_INVALID_HANDLE = 2555905,
    }
}
