using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using Client.Common.Commands;
using Client.Cropping.Interface.Enums;
using Client.Cropping.ViewModels;
using Client.Domain.Models;
using Client.Domain.Sources.Interfaces;
using Client.WallController;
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

        void Initialise(CroppingSnapshotModel croppingSnapshotModel, ISourceDefinition source, SourceEditingOperationType operationType, IWall wall, ICommand closeCommand);

        bool IsAliasUnique(string name);

        bool IsCropping { get; }

        bool IsEditingCrop { get; }

        bool IsSplitting { get; }

        IMainCropViewModel MainCropViewModel { get; }

        event PropertyChangedEventHandler PropertyChanged;

        IRefreshSnapshotService RefreshSnapshotService { get; }

        Action ResetControl { get; }

        int ScaleStepHorizontally(double coordinate);

        int ScaleStepVertically(double coordinate);

        ISourceDefinition SelectedSource { get; }

        void SetDisplayMessage(string error);

        void SetValidationError(string error);

        ICroppingStatusViewModel StatusBarViewModel { get; }

        Func<Task> UpdateSnapshotAction { get; }

        void UpdateSnapshotModel(CroppingSnapshotModel snapshotModel);

        int VerticalStep { get; }

        int WorkAreaHeight { get; }

        int WorkAreaWidth { get; }

        Action ZoomToFit { get; set; }
    }
}
