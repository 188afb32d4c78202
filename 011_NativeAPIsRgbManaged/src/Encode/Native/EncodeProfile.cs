namespace NativeAPIs.RgbManaged.Encode.Native
{
  /// <summary>
  /// Stream profiles
  /// Profiles are defined as per constraints on the stream.
  /// See http://www.itu.int/rec/T-REC-H.264-200305-S!!PDF-E.pdf pg 233 for further details on H264 Profiles.
  /// </summary>
  public enum EncodeProfile
  {
    Unknown = 0,
    H264Baseline = 1,
    H264Main = 2,
    H264Extended = 3,
    H264High = 4
  }
}
