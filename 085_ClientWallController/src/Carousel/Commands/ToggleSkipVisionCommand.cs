/*
 * Sets the carousel's skip-vision flag as an undoable step. The previous value is read from the
 * view model when the command is built.
 */
namespace Client.WallController.Carousel.Commands
{
    using Client.Common.Commands;

    using global::Core.Utility;

    /// <summary>
    /// The toggle skip vision command.
    /// </summary>
    public class ToggleSkipVisionCommand : IUndoableCommand
    {
        private readonly EditCarouselViewModel viewModel;

        private readonly bool value;

        private readonly bool originalValue;

        public ToggleSkipVisionCommand(EditCarouselViewModel viewModel, bool value)
        {
            ValueGuard.ThrowIfNull(viewModel, nameof(viewModel));

            this.viewModel = viewModel;
            this.value = value;
            this.originalValue = viewModel.SkipVisionNoSignalCarousel;
        }

        /// <summary>
        /// Execute and Undo call SetSkipVisionNoSignalCarousel rather than the property setter. The
        /// setter creates a new command, so using it here would push another command on each run.
        /// </summary>
        public void Execute()
        {
            viewModel.SetSkipVisionNoSignalCarousel(this.value);
        }

        public void Undo()
        {
            viewModel.SetSkipVisionNoSignalCarousel(this.originalValue);
        }

        public void Redo()
        {
            this.Execute();
        }
    }
}
