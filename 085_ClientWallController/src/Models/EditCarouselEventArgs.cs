/*
 * Carries the selected items for a carousel edit. The selection is fixed at construction, while
 * Region is settable and starts null.
 */
using Client.Domain.Models;
using Client.WallController.Sources.Tags;

namespace Client.WallController.Models
{
    public class EditCarouselEventArgs
    {
        public EditCarouselEventArgs(MultiSelectedItemsModel sourceSelectionModel)
        {
            SourceSelectionModel = sourceSelectionModel;
        }

        public MultiSelectedItemsModel SourceSelectionModel { get; }
        public IDisplayRegion Region { get; set; }
    }
}
