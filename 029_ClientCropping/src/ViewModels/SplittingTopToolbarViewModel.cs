/*
 * Backs the splitting toolbar. It exposes the row count, column count and master name of the
 * context's current splitting model. Edits to these values, and the preset grid buttons, become
 * commands run through the context's command manager, and InvalidSplittingOperationException
 * messages are shown as validation errors. Initialise must be called before any property is read,
 * because the getters go through the context. The toolbar follows the context's
 * DesignModeSplitting, moving its change subscription whenever the context swaps models. Applying
 * a split checks each included cell's name and builds one crop request per cell. It then sends all
 * requests to the wall server in one call and closes the session.
 */
using Client.Common.Commands;
using Client.Common.Interfaces;
using Client.Cropping.Commands;
using Client.Cropping.Exception;
using Client.Cropping.Models;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.ServiceReference;
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallController;
using Core.Language.Interface.Language;
using Core.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ICommand = System.Windows.Input.ICommand;
using Point = System.Windows.Point;
using Size = System.Drawing.Size;

namespace Client.Cropping.ViewModels
{
    public class SplittingTopToolbarViewModel : ViewModelBase, ISplittingTopToolbarViewModel
    {
        private readonly ITranslate translate;
        private ICroppingContext croppingContext;
        private ICommand applySplitCommand;
        private DesignModeSplitting designModeSplitting;
        private string iconTooltip;
        private ICommand gridButon1Command;
        private ICommand gridButon2Command;
        private ICommand gridButon3Command;
        private ICommand gridButon4Command;
        private ICommand gridButon5Command;
        private ICommandManager commandManager;
        /// <summary>
        /// Taken from the wall connection in Initialise; only ApplySplit uses it.
        /// </summary>
        private IServiceProxy serviceProxy;

        public SplittingTopToolbarViewModel(ITranslate translate)
        {
            this.translate = translate;
        }

        #region Properties

        /// <summary>
        /// Reads 1 when there is no splitting model. The setter stores nothing itself; it runs a
        /// column command and then always raises a change, so the view re-reads the model's real
        /// count even when the command was rejected.
        /// </summary>
        public int Column
        {
            get
            {
                return croppingContext.DesignModeSplitting?.ColumnCount ?? 1;
            }
            set
            {
                ExecuteColumnCommand(value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Works like Column, but through a row command.
        /// </summary>
        public int Row
        {
            get
            {
                return croppingContext.DesignModeSplitting?.RowCount ?? 1;
            }
            set
            {
                ExecuteRowCommand(value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Reads an empty string when there is no splitting model; the setter goes through a name
        /// command.
        /// </summary>
        public string MasterSplitName
        {
            get
            {
                return croppingContext.DesignModeSplitting?.MasterSplittingName ?? string.Empty;
            }
            set
            {
                ExecuteMasterNameCommand(value);
                OnPropertyChanged();
            }
        }

        public ICommand ApplySplittingCommand
        {
            get
            {
                // Created once on first access; the async lambda awaits ApplySplit.
                return applySplitCommand ?? (applySplitCommand = new RelayCommand(async () => { await ApplySplit(); }));
            }
        }

        public ICommand CloseControlCommand
        {
            get
            {
                // Returns the context's command, which is null until the context has been
                // initialised.
                return croppingContext.CloseCommand;
            }
        }

        /// <summary>
        /// The five preset buttons map to column-by-row grids: 1x2, 2x1, 2x2, 3x3 and 4x4, where
        /// 1x2 means one column and two rows.
        /// </summary>
        public ICommand GridButon1Command
        {
            get { return gridButon1Command ?? (gridButon1Command = new RelayCommand(Grid1x2Command)); }
        }

        public ICommand GridButon2Command
        {
            get { return gridButon2Command ?? (gridButon2Command = new RelayCommand(Grid2x1Command)); }
        }

        public ICommand GridButon3Command
        {
            get { return gridButon3Command ?? (gridButon3Command = new RelayCommand(Grid2x2Command)); }
        }

        public ICommand GridButon4Command
        {
            get { return gridButon4Command ?? (gridButon4Command = new RelayCommand(Grid3x3Command)); }
        }

        public ICommand GridButon5Command
        {
            get { return gridButon5Command ?? (gridButon5Command = new RelayCommand(Grid4x4Command)); }
        }

        public string IconTooltip
        {
            get
            {
                return iconTooltip;
            }
        }
        #endregion

        /// <summary>
        /// Throws on a null wall or context before storing anything.
        /// </summary>
        public void Initialise(ICroppingContext context, IWall wall)
        {
            ValueGuard.ThrowIfNull(wall, nameof(wall));
            ValueGuard.ThrowIfNull(context, nameof(context));

            croppingContext = context;
            commandManager = croppingContext.CommandManager;
            // The current model is stored here, so the removal in RefreshSplittingState targets a
            // handler that was never added; in C#, removing a handler that was never added does
            // nothing.
            designModeSplitting = croppingContext.DesignModeSplitting;
            croppingContext.PropertyChanged += EditorContextOnPropertyChanged;

            serviceProxy = wall.Connection.ServiceInstance;

            RefreshSplittingState();

            // Computed once from the selected source's name, which fills {0}, and not updated
            // afterwards.
            iconTooltip = translate.Element("CroppingControl", "0020", "Splitting from {0}", context.SelectedSource.Name);
            OnPropertyChanged(nameof(IconTooltip));
        }

        /// <summary>
        /// Only InvalidSplittingOperationException is turned into a validation message; any other
        /// exception propagates to the caller.
        /// </summary>
        private void ExecuteColumnCommand(int column)
        {
            var command = new SplittingColumnCommand(croppingContext.DesignModeSplitting, column);
            try
            {
                commandManager.ExecuteCommand(command);
            }
            catch (InvalidSplittingOperationException ex)
            {
                croppingContext.SetValidationError(ex.Message);
            }
        }

        private void ExecuteRowCommand(int row)
        {
            var command = new SplittingRowCommand(croppingContext.DesignModeSplitting, row);
            try
            {
                commandManager.ExecuteCommand(command);
            }
            catch (InvalidSplittingOperationException ex)
            {
                croppingContext.SetValidationError(ex.Message);
            }
        }

        /// <summary>
        /// Sets both counts in a single command rather than a column change followed by a row
        /// change.
        /// </summary>
        private void ExecutePresetCommand(int column, int row)
        {
            var command = new SplittingPresetCommand(croppingContext.DesignModeSplitting, column, row);
            try
            {
                commandManager.ExecuteCommand(command);
            }
            catch (InvalidSplittingOperationException ex)
            {
                croppingContext.SetValidationError(ex.Message);
            }
        }

        private void ExecuteMasterNameCommand(string masterName)
        {
            var command = new SplittingGlobalNameCommand(croppingContext.DesignModeSplitting, masterName);
            try
            {
                commandManager.ExecuteCommand(command);
            }
            catch (InvalidSplittingOperationException ex)
            {
                croppingContext.SetValidationError(ex.Message);
            }
        }

        /// <summary>
        /// Detaches from the old model before attaching to the new one, so only the current model's
        /// changes are forwarded. The model is null while in cropping mode.
        /// </summary>
        private void RefreshSplittingState()
        {
            if (designModeSplitting != null)
            {
                designModeSplitting.PropertyChanged -= DesignModeSplittingOnPropertyChanged;
            }

            designModeSplitting = croppingContext.DesignModeSplitting;

            if (designModeSplitting != null)
            {
                designModeSplitting.PropertyChanged += DesignModeSplittingOnPropertyChanged;
            }

            OnPropertyChanged(nameof(Row));
            OnPropertyChanged(nameof(Column));
            OnPropertyChanged(nameof(MasterSplitName));
        }

        /// <summary>
        /// nameof yields "DesignModeSplitting", which matches the name the context raises through
        /// CallerMemberName.
        /// </summary>
        private void EditorContextOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(croppingContext.DesignModeSplitting):
                    RefreshSplittingState();
                    break;
            }
        }

        /// <summary>
        /// Does nothing outside splitting mode. The cell size is truncated to int, so a ColumnWidth
        /// of 640.7 gives 640. Any validation failure returns before the server call, so a split is
        /// never partly submitted.
        /// </summary>
        private async Task ApplySplit()
        {
            if (croppingContext.IsSplitting)
            {
                var perCellHeight = (int)croppingContext.DesignModeSplitting.RowHeight;
                var perCellWidth = (int)croppingContext.DesignModeSplitting.ColumnWidth;
                var splits = new List<AddNewCropSourceDefinitionRequest>();

                foreach (var splittingModel in croppingContext.DesignModeSplitting.SplittingModels)
                {
                    if (!splittingModel.IsCellIncluded)
                    {
                        continue;
                    }

                    var splitCellName = splittingModel.Name;
                    if (string.IsNullOrWhiteSpace(splitCellName))
                    {
                        croppingContext.SetValidationError(translate.Element("CroppingControl", "0055", "Split base name can't be blank."));
                        return;
                    }

                    if (!string.IsNullOrWhiteSpace(splittingModel.Appended))
                    {
                        // A base name "Cam" with Appended "A" becomes "Cam-A".
                        splitCellName = splitCellName + "-" + splittingModel.Appended;
                    }

                    // A name must be free among the wall's sources with the same type and
                    // location, and also unused by an earlier cell in this split. Both checks are
                    // case-sensitive.
                    if (!croppingContext.IsAliasUnique(splitCellName) || splits.Any(x => x.SourceDefinitionName == splitCellName))
                    {
                        croppingContext.SetValidationError(translate.Element("CroppingControl", "0043", "Failed to apply split, as name '{0}' already exists in source list or multiple cells in the current split share the same name.", splitCellName));
                        return;
                    }

                    // For example, the cell at column 2, row 1, with 640 by 360 cells, becomes the
                    // rectangle X 1280, Y 360, 640 by 360.
                    var newCropSourceDefinitionRequest = CreateAddNewCropSourceDefinitionRequest(
                        splitCellName,
                        new System.Drawing.Rectangle(splittingModel.ColumnIndex * perCellWidth, splittingModel.RowIndex * perCellHeight, perCellWidth, perCellHeight));
                    splits.Add(newCropSourceDefinitionRequest);
                }

                // Reached when every cell is excluded.
                if (!splits.Any())
                {
                    croppingContext.SetValidationError(translate.Element("CroppingControl", "0056", "At least one area must be included to perform split."));
                    return;
                }

                // All crops go in one request. The session closes only after the await completes,
                // so a thrown exception skips the close.
                await serviceProxy.AddNewCropSourcesAsync(new AddMultipleNewCropSourceDefinitionsRequest { AddNewCropSourceDefinitionRequests = splits });

                //cropping success
                croppingContext.CloseCommand.Execute(null);
            }
        }

        /// <summary>
        /// The parent size comes from the context's work area, which is the original source size,
        /// so the crop rectangle is expressed in source pixels.
        /// </summary>
        private AddNewCropSourceDefinitionRequest CreateAddNewCropSourceDefinitionRequest(string name, System.Drawing.Rectangle cropArea)
        {
            return new AddNewCropSourceDefinitionRequest
            {
                SourceDefinitionName = name,
                CropArea = new RectangleDto
                {
                    Height = cropArea.Height,
                    Width = cropArea.Width,
                    X = cropArea.X,
                    Y = cropArea.Y
                },
                ParentSourceSize = new SizeDto
                {
                    Width = croppingContext.WorkAreaWidth,
                    Height = croppingContext.WorkAreaHeight,
                },
                ParentSourceDefinitionId = croppingContext.SelectedSource.SourceDefinitionId
            };
        }

        /// <summary>
        /// Maps the model's property names onto the toolbar's own names: RowCount to Row,
        /// ColumnCount to Column and MasterSplittingName to MasterSplitName.
        /// </summary>
        private void DesignModeSplittingOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(designModeSplitting.RowCount):
                    OnPropertyChanged(nameof(Row));
                    break;
                case nameof(designModeSplitting.ColumnCount):
                    OnPropertyChanged(nameof(Column));
                    break;
                case nameof(designModeSplitting.MasterSplittingName):
                    OnPropertyChanged(nameof(MasterSplitName));
                    break;
            }
        }

        private void Grid1x2Command()
        {
            ExecutePresetCommand(1, 2);
        }

        private void Grid2x1Command()
        {
            ExecutePresetCommand(2, 1);
        }

        private void Grid2x2Command()
        {
            ExecutePresetCommand(2, 2);
        }

        private void Grid3x3Command()
        {
            ExecutePresetCommand(3, 3);
        }

        private void Grid4x4Command()
        {
            ExecutePresetCommand(4, 4);
        }
    }
}
