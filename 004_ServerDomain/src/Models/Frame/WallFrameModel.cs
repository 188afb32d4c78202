using System.Windows.Media;

namespace Server.Domain.Models.Frame
{
    /// <summary>
    /// Wall Frame model.
    /// </summary>
    public class WallFrameModel
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public WallFrameModel()
        {
            Thickness = 15;
            WallFrameColour = Color.FromRgb(128, 128, 128);
            FramesEnabled = false;
        }

        /// <summary>
        /// Frame thickness.
        /// </summary>
        public int Thickness { get; set; }

        /// <summary>
        /// Enable frames.
        /// </summary>
        public bool FramesEnabled { get; set; }

        /// <summary>
        /// Frame colour.
        /// </summary>
        public Color WallFrameColour { get; set; }
    }
}
