/*
 * Declares a layout filter choice as a translated display name paired with its LayoutDisplayType.
 */
using Client.WallController.Enum;

namespace Client.WallController.Layouts.Models
{
    public interface ILayoutTypeFilterAction
    {
        string TranslatedDisplayFilterName { get; }
        LayoutDisplayType LayoutDisplayType { get; }
    }
}
