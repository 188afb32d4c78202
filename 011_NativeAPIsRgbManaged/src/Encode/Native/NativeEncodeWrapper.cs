using System;
using System.Runtime.InteropServices;

namespace NativeAPIs.RgbManaged.Encode.Native
{
    /// <summary>
    /// Encoding functions
    /// </summary>
    internal class NativeEncodeWrapper
    {
        private const String DllLocation = "rgbeasy.dll";
 
        [DllImport(DllLocation, CharSet = CharSet.Auto, EntryPoint = "RGBGetEncodeBitRateMinimum")]
        public static extern RgbErrorCode RGBGetEncodeBitRateMinimum(IntPtr rgbHandle, out uint bitRate);

        [DllImport(DllLocation, CharSet = CharSet.Auto, EntryPoint = "RGBGetEncodeBitRateMaximum")]
        public static extern RgbErrorCode RGBGetEncodeBitRateMaximum(IntPtr rgbHandle, out uint bitRate);

        [DllImport(DllLocation, CharSet = CharSet.Auto, EntryPoint = "RGBGetEncodeBitRateDefault")]
        public static extern RgbErrorCode RGBGetEncodeBitRateDefault(IntPtr rgbHandle, out uint bitRate);

        [DllImport(DllLocation, CharSet = CharSet.Auto, EntryPoint = "RGBGetEncodeBitRate")]
        public static extern RgbErrorCode RGBGetEncodeBitRate(IntPtr rgbHandle, out uint bitRate);

        /// <summary>
        /// Forces a specific bit rate for streamed output.
        /// </summary>
        /// <param name="rgbHandle">Safe handle</param>
        /// <param name="bitRate">The bit rate for the desired input. If set to 0, the Default is used. </param>
        [DllImport(DllLocation, CharSet = CharSet.Auto, EntryPoint = "RGBSetEncodeBitRate")]
        public static extern RgbErrorCode RGBSetEncodeBitRate(IntPtr rgbHandle, uint bitRate);

        [DllImport(DllLocation, CharSet = CharSet.Auto, EntryPoint = "RGBGetEncodeKeyFrameIntervalMinimum")]
        public static extern RgbErrorCode RGBGetEncodeKeyFrameIntervalMinimum(IntPtr rgbHandle, out uint interval);

        [DllImport(DllLocation, CharSet = CharSet.Auto, EntryPoint = "RGBGetEncodeKeyFrameIntervalMaximum")]
        public static extern RgbErrorCode RGBGetEncodeKeyFrameIntervalMaximum(IntPtr rgbHandle, out uint interval);

        [DllImport(DllLocation, CharSet = CharSet.Auto, EntryPoint = "RGBGetEncodeKeyFrameIntervalDefault")]
        public static extern RgbErrorCode RGBGetEncodeKeyFrameIntervalDefault(IntPtr rgbHandle, out uint interval);

        [DllImport(DllLocation, CharSet = CharSet.Auto, EntryPoint = "RGBGetEncodeKeyFrameInterval")]
        public static extern RgbErrorCode RGBGetEncodeKeyFrameInterval(IntPtr rgbHandle, out uint interval);
        
        /// <summary>
        /// Sets the key frame interval to use when adapting and encoding a frame. 
        /// If the encode profile setting is not set to use a custom key frame interval, it will fail and 
        /// return the corresponding return value. 
        /// </summary>
        /// <param name="rgbHandle">Safe handle</param>
        /// <param name="interval">The key frame interval for the feature.</param>
        [DllImport(DllLocation, CharSet = CharSet.Auto, EntryPoint = "RGBSetEncodeKeyFrameInterval")]
        public static extern RgbErrorCode RGBSetEncodeKeyFrameInterval(IntPtr rgbHandle, uint interval);       
        
        /// <summary>
        /// Gets the device encoding default profile
        /// </summary>
        /// <param name="rgbHandle">Safe handle</param>
        /// <param name="profile">EncodeProfile enum codes</param>
        [DllImport(DllLocation, CharSet = CharSet.Auto, EntryPoint = "RGBGetEncodeProfileDefault")]
        public static extern RgbErrorCode RGBGetEncodeProfileDefault(IntPtr rgbHandle, ref EncodeProfile profile);
       
        /// <summary>
        /// Gets the device encoding profile
        /// </summary>
        /// <param name="rgbHandle">Safe handle</param>
        /// <param name="profile">EncodeProfile enum codes</param>
        [DllImport(DllLocation, CharSet = CharSet.Auto, EntryPoint = "RGBGetEncodeProfile")]
        public static extern RgbErrorCode RGBGetEncodeProfile(IntPtr rgbHandle, ref EncodeProfile profile);
       
        /// <summary>
        /// Checks to see if device supports encoding profile
        /// </summary>
        /// <param name="rgbHandle">Safe handle</param>
        /// <param name="profile">EncodeProfile enum codes</param>
        /// <param name="isSupported">out as bool (1 or 0)</param>
        [DllImport(DllLocation, CharSet = CharSet.Auto, EntryPoint = "RGBIsEncodeProfileSupported")]
        public static extern RgbErrorCode RGBIsEncodeProfileSupported(IntPtr rgbHandle, EncodeProfile profile, out int isSupported);

        /// <summary>
        /// Forces a specific profile level for streamed output.
        /// </summary>
        /// <param name="rgbHandle">Safe handle</param>
        /// <param name="profile">EncodeProfile enum codes</param>
        [DllImport(DllLocation, CharSet = CharSet.Auto, EntryPoint = "RGBSetEncodeProfile")]
        public static extern RgbErrorCode RGBSetEncodeProfile(IntPtr rgbHandle, EncodeProfile profile);
        
        /// <summary>
        /// Gets device encoding default level
        /// </summary>
        /// <param name="rgbHandle">Safe handle</param>
        /// <param name="level">EncodeLevel enum codes</param>
        [DllImport(DllLocation, CharSet = CharSet.Auto, EntryPoint = "RGBGetEncodeLevelDefault")]
        public static extern RgbErrorCode RGBGetEncodeLevelDefault(IntPtr rgbHandle, ref EncodeLevel level);
        
        /// <summary>
        /// Gets device encoding level
        /// </summary>
        /// <param name="rgbHandle">Safe handle</param>
        /// <param name="level">EncodeLevel enum codes</param>
        [DllImport(DllLocation, CharSet = CharSet.Auto, EntryPoint = "RGBGetEncodeLevel")]
        public static extern RgbErrorCode RGBGetEncodeLevel(IntPtr rgbHandle, ref EncodeLevel level);
        
        /// <summary>
        /// Check to see if device supports encoding level
        /// </summary>
        /// <param name="rgbHandle">Safe handle</param>
        /// <param name="level">EncodeLevel enum codes</param>
        /// <param name="isSupported">OUT as a bool (0 or 1)</param>
        [DllImport(DllLocation, CharSet = CharSet.Auto, EntryPoint = "RGBIsEncodeLevelSupported")]
        public static extern RgbErrorCode RGBIsEncodeLevelSupported(IntPtr rgbHandle, EncodeLevel level, out int isSupported);
        
        /// <summary>
        /// Forces a specific encoding level for streamed output.
        /// </summary>
        /// <param name="rgbHandle">Safe handle</param>
        /// <param name="level">EncodeLevel enum codes</param>
        [DllImport(DllLocation, CharSet = CharSet.Auto, EntryPoint = "RGBSetEncodeLevel")]
        public static extern RgbErrorCode RGBSetEncodeLevel(IntPtr rgbHandle, EncodeLevel level);
    }
}
