/*
 * Undoable command that moves a design-mode wall into another display group. The constructor keeps
 * a new DisplayGroup built from the wall's current group, plus the wall's current bounds, so Undo
 * can put back both the group and the position.
 */
using Client.Common.Commands;
using Client.Domain.Models;
using Client.WallManagement.Exceptions;
using Client.WallManagement.Models;
using System.Drawing;

namespace Client.WallManagement.Commands.DesignModeWall
{
    internal sealed class SetDisplayGroupCommand : IUndoableCommand
    {
        private readonly IDesignModeWall designModeWall;
        private readonly DisplayGroup newDisplayGroup;
        private readonly DisplayGroup originalDisplayGroup;
        private readonly Rectangle originalPosition;

        public SetDisplayGroupCommand(IDesignModeWall designModeWall, DisplayGroup displayGroup)
        {
            this.designModeWall = designModeWall;
            newDisplayGroup = displayGroup;
            originalDisplayGroup = new DisplayGroup(designModeWall.DisplayGroup);

            originalPosition = designModeWall.GetDesktopRelativeBounds();
        }

        public void Execute()
        {
            designModeWall.SetDisplayGroup(newDisplayGroup);
        }

        public void Undo()
        {
            try
            {
                // The bounds are restored first and the original group is set afterwards.
                designModeWall.ResizeMove(originalPosition);
            }
            catch (InvalidWallOperationException)
            {
                // Unable to restore the original bounds, so maintain new bounds  as it will still be valid
            }
            // Runs whether or not the bounds restore succeeded, so the group always reverts.
            designModeWall.SetDisplayGroup(originalDisplayGroup);
        }

        public void Redo()
        {
            Execute();
        }
    }
}
