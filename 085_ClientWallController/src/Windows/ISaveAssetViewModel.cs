/*
 * Declares the save-asset popup: open state, a reset, and Initialise from a window properties
 * model.
 */
namespace Client.WallController.Windows
{
    public interface ISaveAssetViewModel
    {
        bool IsSaveAssetPopupOpen { get; set; }
        void ResetPopup();
        void Initialise(IWindowPropertiesModel model);
    }
}
