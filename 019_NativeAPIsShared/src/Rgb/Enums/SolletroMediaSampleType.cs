/*
 * Media sample kind: Unknown at zero or raw video at one.
 */
namespace NativeAPIs.Shared.Rgb.Enums
{
    public enum SolletroMediaSampleType
    {
        Unknown = 0,
        RawVideo = 1
    }
}
