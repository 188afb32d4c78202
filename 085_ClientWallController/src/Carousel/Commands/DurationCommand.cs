/*
 * Sets a source model's duration as an undoable step and marks the model dirty. The constructor
 * captures the original duration and dirty flag, so Undo restores the state from when the command
 * was built. Undo clears the dirty flag only if it was clear at that point.
 */
namespace Client.WallController.Carousel.Commands
{
    using System;

    using Client.Common.Commands;

    /// <summary>
    /// Command for changing the carousel duration
    /// </summary>
    public class DurationCommand : IUndoableCommand
    {
        private readonly CarouselEditSourceModel model;

        private readonly TimeSpan newDuration;

        private readonly TimeSpan originalDuration;

        private readonly bool originalIsDirty;

        public DurationCommand(CarouselEditSourceModel model, TimeSpan newDuration)
        {
            this.model = model;
            this.newDuration = newDuration;
            this.originalDuration = model.Duration;
            this.originalIsDirty = model.IsDirty;
        }

        public void Execute()
        {
            this.model.SetDuration(this.newDuration);
            this.model.IsDirty = true;
        }

        public void Undo()
        {
            this.model.SetDuration(this.originalDuration);
            this.model.IsDirty = this.originalIsDirty;
        }

        public void Redo()
        {
            this.Execute();
        }
    }
}
