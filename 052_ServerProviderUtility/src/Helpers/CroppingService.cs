using System.Drawing;

namespace Server.Provider.Utility.Helpers
{
    using Domain.Models.Sources.Definitions;

    public class CroppingService : ICroppingService
    {
        /// <summary>
        /// From spec:
        /// Scale the Crop to the new Resolution per the following (for a 1:2 scaling):
        /// 1. XCoord.New = [XCoord.Start x [New.X / Prior.X]
        /// 2. YCoord.New = [YCoord.Start x [New.Y / Prior.Y]
        /// 3. XCoord.EndNew = [XCoord.End x [New.X / Prior.X]
        /// 4. YCoord.EndNew = [YCoord.End x [New.Y / Prior.Y]
        /// 5. If the ratio is not integer, address the Remainder as follows:
        ///    a. For XCoord.Start, reduce the new value to next lower multiple of StepX
        ///    b. For YCoord.Start, reduce the new value to next lower multiple of StepY
        ///    c. For XCoord.End, increase the new value to the next higher multiple of StepX
        ///    d. For YCoord.End, increase the new value to the next higher multiple of StepY
        /// </summary>
        public Rectangle GetScaleCrop(Size currentSourceSize, ICroppedSourceDefinition croppedSourceDefinition, Size stepSize)
        {
            // 1. Determine the ratio of the new resolution with respect to the Original resolution (the resolution refers to the resolution of the nordevia files as originally loaded)
            // 2. Scale the crop coordinates by multiplying each crop coordinate by the ratio
            // 3. The resulting crop coordinates may be fractional or non-integer. Per the following rules adjust to correct for fractional values:
            //    a. For left and top crop values, Set integer value to next lower multiple of the dimension being adjusted (ie. X crop to next lower integer Multiple of source X step size ) 
            //    b. For right and bottom crop values, set integer value to next higher

            // make sure our crops sizes are integer aligned to video x and y steps (1, 2, or 4).
            if (currentSourceSize == croppedSourceDefinition.OriginalSourceSize)
            {
                // no scaling necessary...  note that we must STILL integer align though.
                return CorrectRectToStepSize(croppedSourceDefinition.Crop, stepSize);
            }
            else
            {
                var xScale = (decimal)currentSourceSize.Width / (decimal)croppedSourceDefinition.OriginalSourceSize.Width;
                var x = (int)(croppedSourceDefinition.Crop.X * xScale);
                var width = (int)(croppedSourceDefinition.Crop.Width * xScale);

                var yScale = (decimal)currentSourceSize.Height / (decimal)croppedSourceDefinition.OriginalSourceSize.Height;
                var y = (int)(croppedSourceDefinition.Crop.Y * yScale);
                var height = (int)(croppedSourceDefinition.Crop.Height * yScale);

                var scaledRectangle = new Rectangle(x, y, width, height);

                return CorrectRectToStepSize(scaledRectangle, stepSize);
            }
        }

        public Rectangle ClipCropToSourceBounds(Rectangle cropRectangle, Size currentSourceSize)
        {
            var clippedCrop = cropRectangle;

            if (cropRectangle.X + cropRectangle.Width > currentSourceSize.Width)
            {
                clippedCrop.Width = currentSourceSize.Width - cropRectangle.X;
            }

            if (cropRectangle.Y + cropRectangle.Height > currentSourceSize.Height)
            {
                clippedCrop.Height = currentSourceSize.Height - cropRectangle.Y;
            }

            return clippedCrop;
        }

        public Rectangle CorrectRectToStepSize(Rectangle rectangle, Size stepSize)
        {
            var correctedRectangle = rectangle;

            var shiftLeft = rectangle.X % stepSize.Width;
            if (shiftLeft != 0)
            {
                correctedRectangle.X -= shiftLeft;
                correctedRectangle.Width += shiftLeft;
            }

            var shiftUp = rectangle.Y % stepSize.Height;
            if (shiftUp != 0)
            {
                correctedRectangle.Y -= shiftUp;
                correctedRectangle.Height += shiftUp;
            }

            var extendWidth = correctedRectangle.Width % stepSize.Width;
            if (extendWidth != 0)
            {
                correctedRectangle.Width += stepSize.Width - extendWidth;
            }

            var extendHeight = correctedRectangle.Height % stepSize.Height;
            if (extendHeight != 0)
            {
                correctedRectangle.Height += stepSize.Height - extendHeight;
            }

            return correctedRectangle;
        }
    }
}
