namespace NativeAPIs.RgbManaged.Encode.Native
{
  /// <summary>
  /// Stream level values
  /// Levels are defined as per constraints on the stream.
  /// See http://www.itu.int/rec/T-REC-H.264-200305-S!!PDF-E.pdf pg 237 for further details on H264 Levels
  /// </summary>
  /// <remarks>
  /// Level 0 - Unknown
  /// Level 1 - Level 5.1
  /// </remarks>
  public enum EncodeLevel
  {
    UnknownLevel = 0,
    H264Level1 = 1,
    H264Level1B = 2,
    H264Level11 = 3,
    H264Level12 = 4,
    H264Level13 = 5,
    H264Level2 = 6,
    H264Level21 = 7,
    H264Level22 = 8,
    H264Level3 = 9,
    H264Level31 = 10,
    H264Level32 = 11,
    H264Level4 = 12,
    H264Level41 = 13,
    H264Level42 = 14,
    H264Level5 = 15,
    H264Level51 = 16,
  }
}
