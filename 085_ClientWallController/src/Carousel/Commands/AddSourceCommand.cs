/*
 * Adds one source edit model to the end of the view model's Sources list as an undoable step. Undo
 * removes whatever item is last, so it assumes the added model is still at the end when it runs.
 */
namespace Client.WallController.Carousel.Commands
{
    using Client.Common.Commands;

    /// <summary>
    /// Command to add a source to the Carousel
    /// </summary>
    public class AddSourceCommand : IUndoableCommand
    {
        private readonly EditCarouselViewModel viewModel;

        private readonly CarouselEditSourceModel modelToAdd;

        public AddSourceCommand(EditCarouselViewModel viewModel, CarouselEditSourceModel modelToAdd)
        {
            this.viewModel = viewModel;
            this.modelToAdd = modelToAdd;
        }


        public void Execute()
        {
            this.viewModel.Sources.Add(this.modelToAdd);
        }

        public void Undo()
        {
            var count = this.viewModel.Sources.Count;
            this.viewModel.Sources.RemoveAt(count - 1);
        }

        public void Redo()
        {
            this.Execute();
        }
    }
}
