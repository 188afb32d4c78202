/*
 * Declares two operations that each take a display region and a domain template, one to switch
 * templates and one to add a first template.
 */
using Client.Domain.Models;

namespace Client.Controls.Templates
{
    public interface IWindowTemplateUpdate
    {
        void SwitchTemplate(IDisplayRegion region, ClientTemplate template);
        void AddFirstTemplate(IDisplayRegion region, ClientTemplate template);
    }
}
