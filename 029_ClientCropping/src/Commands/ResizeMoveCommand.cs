using System.Drawing;
using Client.Common.Commands;
using Client.Cropping.Models;

namespace Client.Cropping.Commands
{
    /// <summary>
    /// Moves or resizes the crop area; undo puts back the area, aspect lock and ratio it had before.
    /// </summary>
    public class ResizeMoveCommand : IUndoableCommand
    {
        private readonly DesignModeCropping designModeCropping;
        private readonly int? x;
        private readonly int? y;
        private readonly int? width;
        private readonly int? height;
        private readonly bool? isAspectRatioLocked;
        private readonly RatioModel ratioModel;
        private Rectangle newPosition;
        private bool newIsAspectRatioLocked;
        private RatioModel newRatioModel;
        private Rectangle oldPosition;
        private bool oldIsAspectRatioLocked;
        private RatioModel oldRatioModel;

        /// <summary>
        /// A value left null keeps what the crop area has when the command is executed.
        /// </summary>
        public ResizeMoveCommand(DesignModeCropping designModeCropping, int? x, int? y, int? width, int? height, bool? isAspectRatioLocked = null, RatioModel ratioModel = null)
        {
            this.designModeCropping = designModeCropping;
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
            this.isAspectRatioLocked = isAspectRatioLocked;
            this.ratioModel = ratioModel;
        }

        public void Execute()
        {
            oldPosition = designModeCropping.GetCurrentCroppingRectangle();
            oldIsAspectRatioLocked = designModeCropping.IsAspectRatioLocked;
            oldRatioModel = designModeCropping.CurrentRatioModel;
            newPosition = new Rectangle(x ?? oldPosition.X, y ?? oldPosition.Y, width ?? oldPosition.Width, height ?? oldPosition.Height);
            newIsAspectRatioLocked = isAspectRatioLocked ?? oldIsAspectRatioLocked;
            newRatioModel = ratioModel ?? oldRatioModel;
            designModeCropping.ResizeMove(newPosition, newIsAspectRatioLocked, newRatioModel);
        }

        public void Undo()
        {
            designModeCropping.ResizeMove(oldPosition, oldIsAspectRatioLocked, oldRatioModel);
        }

        public void Redo()
        {
            designModeCropping.ResizeMove(newPosition, newIsAspectRatioLocked, newRatioModel);
        }
    }
}
