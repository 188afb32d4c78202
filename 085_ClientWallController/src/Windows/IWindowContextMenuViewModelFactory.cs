/*
 * Declares creation of a WindowContextMenuViewModel for a ClientDisplayRegion and its
 * multi-selection model.
 */
using Client.WallController.Sources.Tags;

namespace Client.WallController.Windows
{
    public interface IWindowContextMenuViewModelFactory
    {
        WindowContextMenuViewModel Create(ClientDisplayRegion region,
            MultiSelectedItemsModel sourceSelectionModel);
    }
}
