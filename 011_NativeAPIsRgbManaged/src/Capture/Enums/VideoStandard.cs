using System;
using System.ComponentModel;

namespace NativeAPIs.RgbManaged.Capture.Enums
{
    [Flags]
    /// <summary>
    /// Available formats for RGB148x PCI video capture cards
    /// </summary>
    public enum VideoStandard
    {
        /// <summary>
        /// PAL family
        /// </summary>
        Pal = 0,
        /// <summary>
        /// NTSC family
        /// </summary>
        Ntsc = 1,
        /// <summary>
        /// SECAM family
        /// </summary>
        Secam = 2,
        /// <summary>
        /// SDTV family
        /// </summary>
        Sdtv = 3,
        /// <summary>
        /// HDTV family
        /// </summary>
        Hdtv = 4,
        /// <summary>
        /// RGB family
        /// </summary>
        Rgb = 5,
        /// <summary>
        /// Unknown or unset
        /// </summary>
        Unknown = 9,
        /// <summary>
        /// PAL Video
        /// </summary>
        [Description("VIDEOSTANDARD_PAL_I")]
        Pal_I = 0,
        /// <summary>
        /// PAL B Video
        /// </summary>
        [Description("VIDEOSTANDARD_PAL_B")]
        Pal_B = 256,
        /// <summary>
        /// PAL D Video
        /// </summary>
        [Description("VIDEOSTANDARD_PAL_D")]
        Pal_D = 512,
        /// <summary>
        /// PAL G Video
        /// </summary>
        [Description("VIDEOSTANDARD_PAL_G")]
        Pal_G = 768,
        /// <summary>
        /// PAL H Video
        /// </summary>
        [Description("VIDEOSTANDARD_PAL_H")]
        Pal_H = 1024,
        /// <summary>
        /// PAL M Video
        /// </summary>
        [Description("VIDEOSTANDARD_PAL_M")]
        Pal_M = 1280,
        /// <summary>
        /// PAL N Video
        /// </summary>
        [Description("VIDEOSTANDARD_PAL_N")]
        Pal_N = 1536,
        /// <summary>
        /// PAL Nc Video
        /// </summary>
        [Description("VIDEOSTANDARD_PAL_NC")]
        Pal_NC = 1792,
        /// <summary>
        /// PAL 60hz Video
        /// </summary>
        [Description("VIDEOSTANDARD_PAL_4_43_60")]
        Pal_4_43_60 = 2048,
        /// <summary>
        /// NTSC M Video
        /// </summary>
        [Description("VIDEOSTANDARD_NTSC_M")]
        Ntsc_M = 1,
        /// <summary>
        /// NTSC J Video
        /// </summary>
        [Description("VIDEOSTANDARD_NTSC_J")]
        Ntsc_J = 257,
        /// <summary>
        /// NTSC N Video
        /// </summary>
        [Description("VIDEOSTANDARD_NTSC_N")]
        Ntsc_N = 513,
        /// <summary>
        /// NTSC 50hz mode Video
        /// </summary>
        [Description("VIDEOSTANDARD_NTSC_4_43_50")]
        Ntsc_4_43_50 = 769,
        /// <summary>
        /// NTSC 60hz nmode
        /// </summary>
        [Description("VIDEOSTANDARD_NTSC_4_43_60")]
        Ntsc_4_43_60 = 1025,
        /// <summary>
        /// SECAM B Video
        /// </summary>
        [Description("VIDEOSTANDARD_SECAM_B")]
        Secam_B = 2,
        /// <summary>
        /// SECAM D Video
        /// </summary>
        [Description("VIDEOSTANDARD_SECAM_D")]
        Secam_D = 258,
        /// <summary>
        /// SECAM G Video
        /// </summary>
        [Description("VIDEOSTANDARD_SECAM_G")]
        Secam_G = 514,
        /// <summary>
        /// SECAM K Video
        /// </summary>
        [Description("VIDEOSTANDARD_SECAM_K")]
        Secam_K = 770,
        /// <summary>
        /// SECAM L Video
        /// </summary>
        [Description("VIDEOSTANDARD_SECAM_L")]
        Secam_L = 1026,
        /// <summary>
        /// SECAM LD Video
        /// </summary>
        [Description("VIDEOSTANDARD_SECAM_LD")]
        Secam_LD = 1282,
        /// <summary>
        /// SDTV 480i Video
        /// </summary>
        [Description("VIDEOSTANDARD_SDTV_480I")]
        Sdtv_480i = 3,
        /// <summary>
        /// SDTV 480p Video
        /// </summary>
        [Description("VIDEOSTANDARD_SDTV_480P")]
        Sdtv_480p = 259,
        /// <summary>
        /// SDTV 576i Video
        /// </summary>
        [Description("VIDEOSTANDARD_SDTV_576I")]
        Sdtv_576i = 515,
        /// <summary>
        /// SDTV 576p Video
        /// </summary>
        [Description("VIDEOSTANDARD_SDTV_576P")]
        Sdtv_576p = 771,
        /// <summary>
        /// HDTV 720p 50Hz Video
        /// </summary>
        [Description("VIDEOSTANDARD_HDTV_720P50")]
        Hdtv_720p50 = 4,
        /// <summary>
        /// HDTV 720p 60Hz Video
        /// </summary>
        [Description("VIDEOSTANDARD_HDTV_720P60")]
        Hdtv_720p60 = 260,
        /// <summary>
        /// HDTV 1080i 50Hz Video
        /// </summary>
        [Description("VIDEOSTANDARD_HDTV_1080I50")]
        Hdtv_1080i50 = 516,
        /// <summary>
        /// HDTV 1080i 60Hz Video
        /// </summary>
        [Description("VIDEOSTANDARD_HDTV_1080I60")]
        Hdtv_1080i60 = 772,
        /// <summary>
        /// RGB 1280x1024 at 60Hz Video
        /// </summary>
        [Description("VIDEOSTANDARD_RGB_1280x1024x60")]
        Rgb_1280x1024x60 = 5,
        /// <summary>
        /// RGB 1280x720 at 60HZ Video
        /// </summary>
        [Description("VIDEOSTANDARD_RGB_1280x720x60")]
        Rgb_1280x720x60 = 1029,
        /// <summary>
        /// RGB 1024x768 at 60Hz Video
        /// </summary>
        [Description("VIDEOSTANDARD_RGB_1024x768x60")]
        Rgb_1024x768x60 = 261,
        /// <summary>
        /// RGB RGB 800x600 at 60Hz Video
        /// </summary>
        [Description("VIDEOSTANDARD_RGB_800x600x60")]
        Rgb_800x600x60 = 517,
        /// <summary>
        /// RGB 640x480 at 60Hz Video
        /// </summary>
        [Description("VIDEOSTANDARD_RGB_640x480x60")]
        Rgb_640x480x60 = 773

    }
}
