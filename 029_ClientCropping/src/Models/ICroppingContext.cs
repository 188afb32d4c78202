using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using Client.Common.Commands;
using Client.Domain.Models;
using Client.Domain.Sources.Interfaces;
using ICommand = System.Windows.Input.ICommand;

namespace Client.Cropping.Models
{
    public interface ICroppingContext
    {
        BitmapImage BackgroundImage { get; set; }

        ICommand CloseCommand { get; }

        ICommandManager CommandManager { get; }

        DesignModeCropping DesignModeCropping { get; set; }

        event EventHandler DesignModeCroppingChanged;

        DesignModeSplitting DesignModeSplitting { get; set; }

        bool DisplaySplashScreen { get; set; }

        int HorizontalStep { get; }

        bool IsAliasUnique(string name);

        bool IsCropping { get; }

        bool IsEditingCrop { get; }

        bool IsSplitting { get; }

        event PropertyChangedEventHandler PropertyChanged;

        IRefreshSnapshotService RefreshSnapshotService { get; }

        Action ResetControl { get; }

        int ScaleStepHorizontally(double coordinate);

        int ScaleStepVertically(double coordinate);

        ISourceDefinition SelectedSource { get; }

        void SetDisplayMessage(string error);

        void SetValidationError(string error);

        Func<Task> UpdateSnapshotAction { get; }

        void UpdateSnapshotModel(CroppingSnapshotModel snapshotModel);

        int VerticalStep { get; }

        int WorkAreaHeight { get; }

        int WorkAreaWidth { get; }

        Action ZoomToFit { get; set; }
    }
}
