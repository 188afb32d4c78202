using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.WallManagement.Models;
using System.ComponentModel;
using Core.Language.Interface.Language;

namespace Client.WallManagement.ViewModels.Toolbars
{
    /// <summary>
    /// A view model for the wall view workspace side toolbar.
    /// </summary>
    public class WallViewSideToolbarViewModel : ViewModelBase, IWallViewSideToolbarViewModel
    {
        /// <summary>
        /// The EditorContext.
        /// </summary>
        private IEditorContext editorContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="WallViewSideToolbarViewModel"/> class.
        /// </summary>
        public WallViewSideToolbarViewModel()
        {
            RecenterViewCommand = new RelayCommand(OnRecenterViewCommand);
        }

        /// <summary>
        /// Gets the Recenter View command. 
        /// Re-center the view to the origin.
        /// </summary>
        public RelayCommand RecenterViewCommand { get; }

        /// <summary>
        /// Gets whether the editor is not in edit mode
        /// </summary>
        public bool IsNotWallEditMode => this.editorContext?.IsEditMode != true;

        /// <summary>
        /// Initialise the ViewModel.
        /// </summary>
        /// <param name="editorContext">The editor context.</param>
        public void Initialise(IEditorContext editorContext)
        {
            this.editorContext = editorContext;
            this.editorContext.PropertyChanged += this.EditorContextOnPropertyChanged;
            OnPropertyChanged(nameof(IsNotWallEditMode));
        }

        /// <summary>
        ///  Called when the recenter view command is invoked
        /// </summary> 
        private void OnRecenterViewCommand()
        {
            this.editorContext.ZoomToFit();
        }

        /// <summary>
        /// A property changed on the edit context.
        /// </summary>
        /// <param name="sender">The view model that raised the event.</param>
        /// <param name="e">Details of the event.</param>
        private void EditorContextOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(IEditorContext.IsEditMode):
                    OnPropertyChanged(nameof(IsNotWallEditMode));
                    break;
            }
        }
    }
}
