/*
 * Adds no members. It gives handlers a distinct type, while Template comes from
 * WallTemplateBaseEventArgs.
 */
using Client.Domain.Models;

namespace Client.ServiceReference.EventArgsModels
{
    public class WallTemplateChangedEventArgs : WallTemplateBaseEventArgs
    {
        public WallTemplateChangedEventArgs(ClientTemplate template) : base(template)
        {
        }
    }
}
