namespace NativeAPIs.Shared.Rgb.Interfaces
{
    public interface IRgbSdiCaptureProperties : IRgbCommonCaptureProperties
    {
    }
}
