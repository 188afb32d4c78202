/*
 * Keeps a short list of folders offered for saving local layouts, persisted in user settings, and
 * tracks which one is selected. Initialize must run first: it rebuilds the list from the saved
 * semicolon-separated history and index, falling back to the default Documents layout folder, and
 * only then creates the command. Each assignment of the selected entry re-checks the directory on
 * disk and publishes the result as DirectoryExists. The folder-picker command reselects a matching
 * entry or appends a new one, trims the oldest, saves the history and invokes ReopenPopup.
 */
using System;
using System.Collections.ObjectModel;
using System.IO.Abstractions;
using System.Linq;
using System.Windows.Input;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.WallController.Layouts.Interfaces;
using Client.WallController.Layouts.Models;
using Core.Utility.Interfaces;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Client.WallController.Layouts.ViewModels
{
    public class LocalLayoutDirectorySelectorViewModel : ViewModelBase, ILocalLayoutDirectorySelectorViewModel
    {
        private readonly ILocalLayoutWriter localLayoutWriter;
        private readonly IFileSystem fileSystem;
        private readonly IUserSettings userSettings;
        private int selectIndex = 0;
        private LocalLayoutDisplayModel selectedLocalLayoutDisplayModel;
        /// <summary>
        /// Stamped onto each entry as its AddedIndex. Initialize resets it to 0 and it is only ever
        /// incremented, so stamps stay unique and ordered by age.
        /// </summary>
        private int nextAddedIndex;
        private bool directoryExist;
        private readonly int directoriesTracking = 5;

        public LocalLayoutDirectorySelectorViewModel(ILocalLayoutWriter localLayoutWriter, IFileSystem fileSystem, IUserSettings userSettings)
        {
            this.localLayoutWriter = localLayoutWriter;
            this.fileSystem = fileSystem;
            this.userSettings = userSettings;
        }

        public Action ReopenPopup { get; set; }
        public ObservableCollection<LocalLayoutDisplayModel> LocalLayoutHistoricSaveLocations { get; set; }
        
        /// <summary>
        /// Persists the index only when it changes; it does not move the selected entry.
        /// </summary>
        public int SelectIndex
        {
            get => selectIndex;
            set
            {
                if (selectIndex == value) return;
                selectIndex = value;
                userSettings.Set("LocalLayoutDirectorySelectedIndex", value);
                OnPropertyChanged(nameof(SelectIndex));
            }
        }


        /// <summary>
        /// Every assignment, even of the same entry, re-runs the existence check. The entry must be
        /// non-null because its Path is read at once.
        /// </summary>
        public LocalLayoutDisplayModel SeletedLocalLayoutDisplayModel
        {
            get => selectedLocalLayoutDisplayModel;
            set
            {
                selectedLocalLayoutDisplayModel = value;
                TestFileStillExists(selectedLocalLayoutDisplayModel.Path);
                OnPropertyChanged(nameof(SeletedLocalLayoutDisplayModel));
            }
        }

        public string SelectedDirectory => SeletedLocalLayoutDisplayModel.Path;
        public ICommand SelectDirectoryCommand { get; set; }

        public bool DirectoryExists
        {
            get => directoryExist;
            set
            {
                directoryExist = value;
                OnPropertyChanged(nameof(DirectoryExists));
            }
        }

        public void Initialize()
        {
            nextAddedIndex = 0;
            LocalLayoutHistoricSaveLocations = new ObservableCollection<LocalLayoutDisplayModel>();
            int index = 0;
            try
            {
                var recentLayouts = userSettings.Get<string>("LocalLayoutDirectoryHistory");
                // Read after the history, so a missing history setting skips this read and index
                // stays 0.
                index = userSettings.Get<int>("LocalLayoutDirectorySelectedIndex");

                if (string.IsNullOrWhiteSpace(recentLayouts))
                {
                    LocalLayoutHistoricSaveLocations.Add(new LocalLayoutDisplayModel(localLayoutWriter.GetMyDocumentsDefaultLayoutFolderLocation()?.FullName ?? string.Empty, nextAddedIndex));
                    nextAddedIndex++;
                    index = 0;
                }
                else
                {
                    // The saved form ends with a separator: "A;B;" splits into "A", "B" and an
                    // empty piece, which is skipped, giving AddedIndex 0 and 1.
                    var directories = recentLayouts.Split(';');

                    foreach (var directory in directories)
                    {
                        if (string.IsNullOrWhiteSpace(directory))
                            continue;
                        LocalLayoutHistoricSaveLocations.Add(new LocalLayoutDisplayModel(directory, nextAddedIndex));
                        nextAddedIndex++;
                    }
                }
            }
            catch (System.Configuration.SettingsPropertyNotFoundException)
            {
                LocalLayoutHistoricSaveLocations.Add(new LocalLayoutDisplayModel(localLayoutWriter.GetMyDocumentsDefaultLayoutFolderLocation()?.FullName ?? string.Empty, nextAddedIndex));
                nextAddedIndex++;
                index = 0;
            }

            try
            {
                // A saved index past the end of the list, e.g. 4 with three entries, throws here
                // and the catch falls back to entry 0.
                SelectIndex = index;
                SeletedLocalLayoutDisplayModel = LocalLayoutHistoricSaveLocations[index];
            }
            catch (ArgumentOutOfRangeException e)
            {
                Console.WriteLine(e);
                // The list is empty only when every saved piece was blank, such as ";;"; then
                // nothing is selected.
                if (LocalLayoutHistoricSaveLocations.Count > 0)
                {
                    SelectIndex = 0;
                    SeletedLocalLayoutDisplayModel = LocalLayoutHistoricSaveLocations[0];
                }
            }
          
            // Until this runs, SelectDirectoryCommand is null.
            SelectDirectoryCommand = new RelayCommand(Execute);
        }


        private void TestFileStillExists(string value)
        {
            DirectoryExists = fileSystem.Directory.Exists(value);
        }

        /// <summary>
        /// ReopenPopup is invoked on all three exit paths: dialog cancelled, known folder picked,
        /// new folder picked.
        /// </summary>
        private void Execute()
        {
            using (CommonOpenFileDialog dialog = new CommonOpenFileDialog())
            {
                dialog.IsFolderPicker = true;
                dialog.InitialDirectory = SelectedDirectory;
                CommonFileDialogResult result = dialog.ShowDialog();
                if (result != CommonFileDialogResult.Ok)
                {
                    ReopenPopup?.Invoke();
                    return;
                }
                
                // Exact, case-sensitive path match. It only reselects the entry, adds nothing and
                // leaves the saved history unchanged.
                if (LocalLayoutHistoricSaveLocations.Any(x => x.Path == dialog.FileName))
                {
                    SeletedLocalLayoutDisplayModel = LocalLayoutHistoricSaveLocations.FirstOrDefault(x => x.Path == dialog.FileName);
                    ReopenPopup?.Invoke();
                    return;
                }
                var selectPath = new LocalLayoutDisplayModel(dialog.FileName, nextAddedIndex);
                nextAddedIndex++;
                LocalLayoutHistoricSaveLocations.Add(selectPath);
                SeletedLocalLayoutDisplayModel = selectPath;
                // Trims by AddedIndex, not by position. Example: five loaded entries carry 0 to 4
                // and leave the counter at 5; a new folder gets 5, the counter becomes 6, and the
                // entry stamped 6 - 5 - 1 = 0 is removed, leaving five.
                if (nextAddedIndex > directoriesTracking)
                {
                    var originalFirstDisplayModel = LocalLayoutHistoricSaveLocations.FirstOrDefault(x => x.AddedIndex == nextAddedIndex - directoriesTracking - 1);
                    if(originalFirstDisplayModel !=null)
                        LocalLayoutHistoricSaveLocations.Remove(originalFirstDisplayModel);
                }

                SaveHistoryToUserSettings();

                ReopenPopup?.Invoke();
            }
        }

        /// <summary>
        /// Writes entries in list order, each followed by ';', so A and B become "A;B;", which
        /// Initialize reads back in the same order.
        /// </summary>
        private void SaveHistoryToUserSettings()
        {
            var layoutDirectories = string.Empty;
            foreach (var item in LocalLayoutHistoricSaveLocations)
            {
                layoutDirectories += $"{item.Path};";
            }
            userSettings.Set("LocalLayoutDirectoryHistory", layoutDirectories);
        }
    }
}
