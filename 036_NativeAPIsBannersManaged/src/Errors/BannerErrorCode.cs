namespace NativeAPIs.BannersManaged.Errors
{
    public enum BannerErrorCode
    {
        BANNERERROR_BASE = 0x1400000, // base error code.

        // component specific errors start from here.
        BANNER_DISPLAY_DRIVER_NOT_FOUND = BANNERERROR_BASE + 1,
        BANNER_ESCAPE_ERROR             = BANNERERROR_BASE + 2,
        BANNER_DRIVER_ERROR             = BANNERERROR_BASE + 3
    }
}
