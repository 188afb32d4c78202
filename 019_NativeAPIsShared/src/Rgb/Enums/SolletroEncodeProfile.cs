/*
 * H264 encode profiles numbered 1 to 4; Unknown and H264Unknown share the value zero.
 */
namespace NativeAPIs.Shared.Rgb.Enums
{
    public enum SolletroEncodeProfile
    {
        Unknown = 0,
        H264Unknown = 0,
        H264BaseLine = 1,
        H264Main = 2,
        H264Extended = 3,
        H264High = 4
    }
}
