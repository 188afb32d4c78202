/*
 * Holds info-bar messages with severities. Callers add items through AddInfoBarItem, while views
 * see only a read-only observable collection.
 */
using System.Collections.ObjectModel;

using Client.WallManagement.Enums;
using Client.WallManagement.Models;

namespace Client.WallManagement.ViewModels
{
    public interface IInfoBarViewModel
    {
    ReadOnlyObservableCollection<InfoBarItem> InfoBarItems { get; }
    void Initialise(IEditorContext editorContext);
    void AddInfoBarItem(string text, InfoBarSeverity severity);
    }
}
