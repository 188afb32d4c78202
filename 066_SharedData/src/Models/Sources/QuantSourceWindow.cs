/*
 * Window description using the WPF Rect type for its area, with ids, paths, title, desktop name
 * and Base64 icon text.
 */
using System.Windows;

namespace Shared.Data.Models.Sources
{
    public class QuantSourceWindow
    {
        public string PwIdStr { get; set; }
        public int ScDId { get; set; }
        public int ScId { get; set; }
        public int PreloadId { get; set; }
        public string FullExePath { get; set; }
        public string FullFilePath { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// System.Windows.Rect holds double coordinates, unlike the integer Rectangles elsewhere.
        /// </summary>
        public Rect AreaUnscaled_rDuVmm { get; set; }
        public string DesktopName { get; set; }
        public string IconBase64 { get; set; }
        public string SwIdStr { get; set; }
    }
}
