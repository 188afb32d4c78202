namespace NativeAPIs.Shared.Rgb
{
  public class RgbPropertiesMetaData
  {
    public PropertyMetaDataInt Brightness { get; set; }
    public PropertyMetaDataInt Contrast { get; set; }
    public PropertyMetaDataInt Equalisation { get; set; }
    public PropertyMetaDataInt Hue { get; set; }
    public PropertyMetaDataInt Saturation { get; set; }
    public bool IsRotationSupported { get; set; }
  }
}
