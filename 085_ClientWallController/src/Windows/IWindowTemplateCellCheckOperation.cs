/*
 * Decides whether a client template should be applied to a display region.
 */
using Client.Domain.Models;

namespace Client.WallController.Windows
{
    public interface IWindowTemplateCellCheckOperation
    {
        bool ShouldTemplateBeApplied(IDisplayRegion region, ClientTemplate template);
    }
}
