/*
 * Declares the contract for choosing a local layout save directory. It holds historic save
 * locations as LocalLayoutDisplayModel items, with a selected index and item. A command picks a
 * directory, exposed through SelectedDirectory, alongside an existence flag and a ReopenPopup
 * action the owner can set.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Client.WallController.Layouts.Models;

namespace Client.WallController.Layouts.ViewModels
{
    public interface ILocalLayoutDirectorySelectorViewModel
    {
        ICommand SelectDirectoryCommand { get; }

        ObservableCollection<LocalLayoutDisplayModel> LocalLayoutHistoricSaveLocations { get; }

        int SelectIndex { get; set; }    

        LocalLayoutDisplayModel SeletedLocalLayoutDisplayModel { get; set; }

        string SelectedDirectory { get; }

        Action ReopenPopup { get; set; }

        bool DirectoryExists { get; set; }

        void Initialize();

    }
}
