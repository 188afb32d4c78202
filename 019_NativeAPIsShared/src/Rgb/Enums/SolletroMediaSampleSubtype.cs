/*
 * Raw sample pixel subtypes numbered 1 to 9, with Unknown at zero.
 */
namespace NativeAPIs.Shared.Rgb.Enums
{
    public enum SolletroMediaSampleSubtype
    {
        Unknown = 0,
        Rgb555 = 1,
        Rgb565 = 2,
        Rgb888 = 3,
        Yyyy = 4,
        Rgb24 = 5,
        Yuy2 = 6,
        Yvyu = 7,
        Uyvy = 8,
        Nv12 = 9
    }
}
