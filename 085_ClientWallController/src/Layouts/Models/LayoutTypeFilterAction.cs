/*
 * Immutable pair of a translated filter label and the layout display type that filter selects,
 * exposed as an ILayoutTypeFilterAction.
 */
using Client.WallController.Enum;

namespace Client.WallController.Layouts.Models
{
    public class LayoutTypeFilterAction : ILayoutTypeFilterAction
    {
        public LayoutTypeFilterAction(string translatedDisplayFilterName, LayoutDisplayType layoutDisplayType)
        {
            LayoutDisplayType = layoutDisplayType;
            TranslatedDisplayFilterName = translatedDisplayFilterName;
        }
        public LayoutDisplayType LayoutDisplayType { get; }
        public string TranslatedDisplayFilterName { get; }
    }
}
