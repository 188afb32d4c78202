/*
 * Converts frame settings between their runtime models and the types stored in layouts. Colours
 * are stored in layouts as 32-bit ARGB integers, and each pair of methods reverses the other. A
 * null input gives a null result, and a wall frame with frames disabled is not stored at all. Wall
 * frame colours keep only red, green and blue, so a stored wall colour is always opaque.
 */
namespace Server.Service.WallController.Operations.Layouts
{
    using System.Drawing;
    using Server.Domain.Models.Frame;
    using Server.Domain.Models.Layouts;
    using Server.Service.WallController.Operations.Layouts.Interfaces;

    public class LayoutFrameTranslator : ILayoutFrameTranslator
    {
        public LayoutWindowFrameModel ToLayoutWindowFrameModel(WindowFrameModel windowFrameModel)
        {
            if (windowFrameModel == null)
            {
                return null;
            }

            return new LayoutWindowFrameModel
            {
                ColourFrameStyle = windowFrameModel.ColourFrameStyle,
                UserDefinedColourArgb = windowFrameModel.UserDefinedColour.ToArgb(),
            };
        }

        public WindowFrameModel FromLayoutWindowFrameModel(
            LayoutWindowFrameModel layoutModel)
        {
            if (layoutModel == null)
            {
                return null;
            }

            return new WindowFrameModel
            {
                ColourFrameStyle = layoutModel.ColourFrameStyle,
                UserDefinedColour = Color.FromArgb(layoutModel.UserDefinedColourArgb),
            };
        }

        public LayoutWallFrameModel ToLayoutWallFrameModel(WallFrameModel wallFrameModel)
        {
            // Disabled frames are left out of the layout entirely, so any model returned here has
            // FramesEnabled set to true.
            if (wallFrameModel == null || !wallFrameModel.FramesEnabled)
            {
                return null;
            }

            // The three-argument FromArgb sets alpha to 255, so a half-transparent wall colour
            // (alpha 128) is stored as fully opaque.
            var color = Color.FromArgb(wallFrameModel.WallFrameColour.R, wallFrameModel.WallFrameColour.G, wallFrameModel.WallFrameColour.B);
            return new LayoutWallFrameModel
            {
                WallFrameColourArgb = color.ToArgb(),
                Thickness = wallFrameModel.Thickness,
                FramesEnabled = wallFrameModel.FramesEnabled
            };
        }

        public WallFrameModel FromLayoutWallFrameModel(LayoutWallFrameModel layoutModel)
        {
            if (layoutModel == null)
            {
                return null;
            }

            // Only the R, G and B of the unpacked colour are used; FromRgb gives a WPF colour with
            // alpha 255.
            var color = Color.FromArgb(layoutModel.WallFrameColourArgb);
            return new WallFrameModel
                       {
                           WallFrameColour = System.Windows.Media.Color.FromRgb(color.R, color.G, color.B),
                           Thickness = layoutModel.Thickness,
                           FramesEnabled = layoutModel.FramesEnabled
                       };
        }
    }
}
