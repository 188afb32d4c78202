/*
 * Common base class that holds one ClientTemplate for the wall template argument types. It does
 * not derive from EventArgs.
 */
using Client.Domain.Models;

namespace Client.ServiceReference.EventArgsModels
{
    public abstract class WallTemplateBaseEventArgs
    {
        protected WallTemplateBaseEventArgs(ClientTemplate template)
        {
            Template = template;
        }

        public ClientTemplate Template { get; }
    }
}
