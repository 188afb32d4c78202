/*
 * Undoable command that moves or resizes a design-mode wall. The constructor records both the
 * target rectangle and the wall's current desktop-relative bounds, so Execute and Undo each replay
 * one stored rectangle through ResizeMove.
 */
using System.Drawing;
using Client.Common.Commands;
using Client.WallManagement.Models;

namespace Client.WallManagement.Commands.DesignModeWall
{
    internal sealed class ResizeMoveCommand : IUndoableCommand
    {
        private readonly IDesignModeWall designModeWall;
        private readonly Rectangle newPosition;
        private readonly Rectangle originalPosition;

        /// <summary>
        /// Omitted arguments fall back to the wall's current values; e.g. passing only width 800
        /// for a wall at (10, 20, 1920, 1080) gives a target of (10, 20, 800, 1080).
        /// </summary>
        public ResizeMoveCommand(IDesignModeWall designModeWall, int? x = default, int? y = default, int? width = default, int? height = default)
        {
            this.designModeWall = designModeWall;
            var newX = x ?? designModeWall.X;
            var newY = y ?? designModeWall.Y;
            var newWidth = width ?? designModeWall.Width;
            var newHeight = height ?? designModeWall.Height;

            newPosition = new Rectangle(newX, newY, newWidth, newHeight);

            // Taken at construction, so the command has to be built before the wall is changed.
            originalPosition = designModeWall.GetDesktopRelativeBounds();
        }

        public void Execute()
        {
            designModeWall.ResizeMove(newPosition);
        }

        public void Undo()
        {
            designModeWall.ResizeMove(originalPosition);
        }

        public void Redo()
        {
            Execute();
        }
    }
}
