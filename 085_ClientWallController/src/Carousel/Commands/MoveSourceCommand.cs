/*
 * Moves a source model to a new position in the view model's Sources list by removing it and
 * inserting it again. Undo reverses this with the two indexes swapped.
 */
namespace Client.WallController.Carousel.Commands
{
    using Client.Common.Commands;

    /// <summary>
    /// The drop command.
    /// </summary>
    public class MoveSourceCommand : IUndoableCommand
    {
        private readonly EditCarouselViewModel viewModel;

        private readonly CarouselEditSourceModel modelToMove;

        private readonly int newIndex;

        private readonly int originalIndex;


        public MoveSourceCommand(EditCarouselViewModel viewModel, CarouselEditSourceModel modelToMove, int newIndex)
        {
            this.viewModel = viewModel;
            this.modelToMove = modelToMove;
            this.newIndex = newIndex;
            this.originalIndex = viewModel.Sources.IndexOf(modelToMove);

            // An upward move targets the slot after the target item, except at index 0. For
            // example, with [A,B,C,D], moving D from 3 to 1 gives index 2, which produces
            // [A,B,D,C]. A downward move keeps its index: moving A to 2 gives [B,C,A,D].
            if (this.originalIndex > newIndex && newIndex != 0)
            {
                this.newIndex++;
            }
        }

        public void Execute()
        {
            viewModel.Sources.RemoveAt(this.originalIndex);
            viewModel.Sources.Insert(this.newIndex, modelToMove);
        }

        public void Undo()
        {
            viewModel.Sources.RemoveAt(this.newIndex);
            viewModel.Sources.Insert(this.originalIndex, this.modelToMove);
        }

        public void Redo()
        {
            this.Execute();
        }
    }
}
