using Client.Mvvm;
using Client.WallManagement.Models;
using System.ComponentModel;
using Client.Domain.Models;

namespace Client.WallManagement.ViewModels.Toolbars
{
    public class WallViewTopToolbarViewModel : ViewModelBase, IWallViewTopToolbarViewModel
    {
        /// <summary>
        /// The EditorContext.
        /// </summary>
        private IEditorContext editorContext;
      
        /// <summary>
        /// Gets whether the editor is not in edit mode
        /// </summary>
        public bool IsNotWallEditMode => this.editorContext?.IsEditMode != true;

        /// <summary>
        /// Gets whether the view wall is selected
        /// </summary>
        public bool IsViewWallSelected => this.editorContext?.ViewSelectedWall != null;

        /// <summary>
        /// Gets the X.
        /// </summary>
        public int X => this.editorContext?.ViewSelectedWall?.DesktopRelativeBounds.X ?? 0;

        /// <summary>
        /// Gets the Y.
        /// </summary>
        public int Y => this.editorContext?.ViewSelectedWall?.DesktopRelativeBounds.Y ?? 0;

        /// <summary>
        /// Gets the Height.
        /// </summary>
        public int Height => this.editorContext?.ViewSelectedWall?.DesktopRelativeBounds.Height ?? 0;

        /// <summary>
        /// Gets the Width.
        /// </summary>
        public int Width => this.editorContext?.ViewSelectedWall?.DesktopRelativeBounds.Width ?? 0;
       
        /// <summary>
        /// Initialise the ViewModel.
        /// </summary>
        /// <param name="editorContext">The editor context.</param>
        public void Initialise(IEditorContext editorContext)
        {
            this.editorContext = editorContext;
            this.editorContext.PropertyChanged += this.EditorContextOnPropertyChanged;
            OnPropertyChanged(nameof(IsNotWallEditMode));
            OnPropertyChanged(nameof(X));
            OnPropertyChanged(nameof(Y));
            OnPropertyChanged(nameof(Height));
            OnPropertyChanged(nameof(Width));
            OnPropertyChanged(nameof(IsViewWallSelected));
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
                case nameof(IEditorContext.ViewSelectedWall):
                    OnPropertyChanged(nameof(X));
                    OnPropertyChanged(nameof(Y));
                    OnPropertyChanged(nameof(Height));
                    OnPropertyChanged(nameof(Width));
                    OnPropertyChanged(nameof(IsViewWallSelected));
                    break;
            }
        }
    }
}
