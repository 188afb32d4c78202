using System.ComponentModel;

namespace Server.Domain.Enums
{
    /// <summary>
    /// Resolution of capture from the quantum graph via PCIe input boards
    /// </summary>
    public enum CaptureResolution
    {
        /// <summary>
        /// Use auto capture resolution
        /// </summary>
        Automatic = 0,

        /// <summary>
        /// 3840 x 2160
        /// </summary>
        [Description("4K")]
        Resolution4K = 1,

        /// <summary>
        /// 2560x1440
        /// </summary>
        [Description("2K")]
        Resolution2K = 2,

        /// <summary>
        /// 1920x1080
        /// </summary>
        [Description("FHD")]
        ResolutionFhd = 3,

        /// <summary>
        /// 1280x720P
        /// </summary>
        [Description("HD")]
        ResolutionHd = 4
    }
}
