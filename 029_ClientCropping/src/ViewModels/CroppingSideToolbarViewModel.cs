/*
 * Exposes toolbar commands for undo, redo, recentring, resetting and refreshing the snapshot, each
 * of which forwards to a shared cropping context, and relays that context's splash-screen flag to
 * the view. Initialise must run before any command or DisplaySplashScreen is used, because they
 * all dereference the stored context.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Client.Cropping.Models;
using Client.Mvvm;
using Client.Mvvm.Commands;

namespace Client.Cropping.ViewModels
{
    public class CroppingSideToolbarViewModel : ViewModelBase, ICroppingSideToolbarViewModel
    {
        private ICroppingContext croppingContext;

        public CroppingSideToolbarViewModel()
        {
            RecenterViewCommand = new RelayCommand(OnRecenterViewCommand);
            ResetViewCommand = new RelayCommand(OnResetControl);
            RefreshScreenShotCommand = new RelayCommand(async () => await OnRefreshScreenshotCommandAsync());

            // Undo and redo are enabled only while the context's command manager reports a step to
            // take. The predicates read the context when they run, so they also depend on
            // Initialise.
            UndoCommand = new RelayCommand(() => croppingContext.CommandManager.Undo(), () => croppingContext.CommandManager.UndoAvailable);
            RedoCommand = new RelayCommand(() => croppingContext.CommandManager.Redo(), () => croppingContext.CommandManager.RedoAvailable);
        }

        public RelayCommand UndoCommand { get; }
        public RelayCommand RedoCommand { get; }
        public RelayCommand RecenterViewCommand { get; }
        public RelayCommand ResetViewCommand { get; }
        public RelayCommand RefreshScreenShotCommand { get; }

        public bool DisplaySplashScreen => croppingContext.DisplaySplashScreen;

        public void Initialise(ICroppingContext context)
        {
            croppingContext = context;
            croppingContext.PropertyChanged += CroppingContextOnPropertyChanged;
        }

        /// <summary>
        /// Only DisplaySplashScreen is re-raised under this view model's own name; changes to other
        /// context properties are ignored.
        /// </summary>
        private void CroppingContextOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
	            case nameof(ICroppingContext.DisplaySplashScreen):
		            OnPropertyChanged(nameof(DisplaySplashScreen));
		            break;
            }
        }

        void OnResetControl()
        {
            // The null-conditional call makes reset do nothing when the context has no
            // ResetControl action assigned.
            croppingContext.ResetControl?.Invoke();
        }

        private void OnRecenterViewCommand()
        {
            croppingContext.ZoomToFit?.Invoke();
        }

        private async Task OnRefreshScreenshotCommandAsync()
        {
            await croppingContext.UpdateSnapshotAction();
        }
    }
}
