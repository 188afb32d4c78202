/*
 * Exchanges two source models in the view model's Sources list as an undoable step. Each slot is
 * overwritten by removing the item at that index and inserting a model there, so the count never
 * changes.
 */
namespace Client.WallController.Carousel.Commands
{
    using Client.Common.Commands;

    /// <summary>
    /// The swap command.
    /// </summary>
    public class SwapSourceCommand : IUndoableCommand
    {
        private readonly EditCarouselViewModel viewModel;

        private readonly CarouselEditSourceModel modelBeingDrop;

        private readonly int dropIndex;

        private readonly CarouselEditSourceModel modelBeingSwapped;

        private readonly int swapIndex;

        public SwapSourceCommand(
            EditCarouselViewModel viewModel,
            CarouselEditSourceModel modelBeingDrop,
            int dropIndex,
            CarouselEditSourceModel modelBeingSwapped,
            int swapIndex)
        {
            this.viewModel = viewModel;
            this.modelBeingDrop = modelBeingDrop;
            this.dropIndex = dropIndex;
            this.modelBeingSwapped = modelBeingSwapped;
            this.swapIndex = swapIndex;
        }


        /// <summary>
        /// This expects modelBeingDrop to start at swapIndex and modelBeingSwapped at dropIndex.
        /// For example, with [A,B,C], C as the drop model at index 0 and A as the swapped model at
        /// index 2, the result is [C,B,A].
        /// </summary>
        public void Execute()
        {
            viewModel.Sources.RemoveAt(this.dropIndex);
            viewModel.Sources.Insert(this.dropIndex, this.modelBeingDrop);

            viewModel.Sources.RemoveAt(this.swapIndex);
            viewModel.Sources.Insert(this.swapIndex, this.modelBeingSwapped);
        }

        /// <summary>
        /// Writes each model back into the other slot. Continuing the example, this turns [C,B,A]
        /// back into [A,B,C].
        /// </summary>
        public void Undo()
        {
            viewModel.Sources.RemoveAt(this.swapIndex);
            viewModel.Sources.Insert(this.swapIndex, this.modelBeingDrop);

            viewModel.Sources.RemoveAt(this.dropIndex);
            viewModel.Sources.Insert(this.dropIndex, this.modelBeingSwapped);
        }

        public void Redo()
        {
            this.Execute();
        }
    }
}
