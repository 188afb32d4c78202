/*
 * Sets a source model's buffer as an undoable step and marks the model dirty. The buffer and dirty
 * flag are captured when the command is built, not when Execute runs, so Undo restores those
 * values. Redo re-applies the same new buffer.
 */
namespace Client.WallController.Carousel.Commands
{
    using System;

    using Client.Common.Commands;

    /// <summary>
    /// Command for changing the carousel buffer
    /// </summary>
    public class BufferCommand : IUndoableCommand
    {
        private readonly CarouselEditSourceModel model;

        private readonly TimeSpan newBuffer;

        private readonly TimeSpan originalBuffer;

        private readonly bool originalIsDirty;

        public BufferCommand(CarouselEditSourceModel model, TimeSpan newBuffer)
        {
            this.model = model;
            this.newBuffer = newBuffer;
            this.originalBuffer = model.Buffer;
            this.originalIsDirty = model.IsDirty;
        }

        public void Execute()
        {
            this.model.SetBuffer(this.newBuffer);
            this.model.IsDirty = true;
        }

        public void Undo()
        {
            this.model.SetBuffer(this.originalBuffer);
            this.model.IsDirty = this.originalIsDirty;
        }

        public void Redo()
        {
            this.Execute();
        }
    }
}
