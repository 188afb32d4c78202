/*
 * Adds no members. It gives handlers a distinct type, while Template comes from
 * WallTemplateBaseEventArgs.
 */
using Client.Domain.Models;

namespace Client.ServiceReference.EventArgsModels
{
    public class WallTemplateDeletedEventArgs : WallTemplateBaseEventArgs
    {
        public WallTemplateDeletedEventArgs(ClientTemplate template) : base(template)
        {
        }
    }
}
