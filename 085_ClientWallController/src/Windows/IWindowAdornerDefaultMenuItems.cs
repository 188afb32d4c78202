/*
 * Declares the default window menu. It provides commands to close, maximise, restore, bring to
 * front and send to back. Its methods add entries for a client region into a given MenuItemData
 * collection.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Client.WallController.Windows
{
    public interface IWindowAdornerDefaultMenuItems
    {
        ICommand CloseWindowCommand { get; }
        ICommand MaximizeWindowCommand { get; }
        ICommand RestoreWindowCommand { get; }
        ICommand BringToFrontCommand { get; }
        ICommand SendToBackCommand { get; }

        void AddDefaults(IClientDisplayRegion clientRegion, ObservableCollection<MenuItemData> contextMenuItems);

        void AddSaveAsFavourite(IClientDisplayRegion clientRegion,
           ObservableCollection<MenuItemData> contextMenuItems);

        void AddCloseMenuItem(IClientDisplayRegion clientRegion,
            ObservableCollection<MenuItemData> contextMenuItems);

        /// <summary>
        /// Each Add method takes the caller's collection and returns void.
        /// </summary>
        void AddCellBasedDefaultOption(IClientDisplayRegion clientRegion,
            ObservableCollection<MenuItemData> contextMenuItems);
    }
}
