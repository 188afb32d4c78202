/*
 * Adds no members. It gives handlers a distinct type, while Template comes from
 * WallTemplateBaseEventArgs.
 */
using Client.Domain.Models;

namespace Client.ServiceReference.EventArgsModels
{
    public class WallTemplateAddedEventArgs : WallTemplateBaseEventArgs
    {
        public WallTemplateAddedEventArgs(ClientTemplate template) : base(template)
        {
        }
    }
}
