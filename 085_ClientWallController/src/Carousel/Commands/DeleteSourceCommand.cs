/*
 * Removes a given source model from the view model's Sources list as an undoable step. Undo puts
 * it back at its old position.
 */
namespace Client.WallController.Carousel.Commands
{
    using Client.Common.Commands;

    /// <summary>
    /// Command to remove a source to the Carousel
    /// </summary>
    public class DeleteSourceCommand : IUndoableCommand
    {
        private readonly EditCarouselViewModel viewModel;

        private readonly CarouselEditSourceModel modelToRemove;

        private int index;

        public DeleteSourceCommand(EditCarouselViewModel viewModel, CarouselEditSourceModel modelToRemove)
        {
            this.viewModel = viewModel;
            this.modelToRemove = modelToRemove;
        }


        public void Execute()
        {
            // The position is recorded on each Execute, so Redo also records it. If the model is
            // not in Sources, IndexOf gives -1 and RemoveAt throws.
            this.index = this.viewModel.Sources.IndexOf(this.modelToRemove);
            this.viewModel.Sources.RemoveAt(this.index);
        }

        public void Undo()
        {
            this.viewModel.Sources.Insert(this.index, this.modelToRemove);
        }

        public void Redo()
        {
            this.Execute();
        }
    }
}
