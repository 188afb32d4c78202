/*
 * Carries only the Guid of a source definition to handlers. As a value type, the Guid cannot be
 * null.
 */
using System;

namespace Client.ServiceReference.EventArgsModels
{
    public class SourceDefinitionDeletedEventArgs : EventArgs
    {
        public SourceDefinitionDeletedEventArgs(Guid sourceDefinitionId)
        {
            SourceDefinitionId = sourceDefinitionId;
        }

        public Guid SourceDefinitionId { get; }
    }
}
