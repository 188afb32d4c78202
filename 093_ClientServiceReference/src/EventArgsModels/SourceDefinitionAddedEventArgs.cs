/*
 * Wraps a SourceDefinitionDto from the WallServer web API types for event handlers. The reference
 * is kept as passed, with no null check.
 */
using System;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.ServiceReference.EventArgsModels
{
    public class SourceDefinitionAddedEventArgs : EventArgs
    {
        public SourceDefinitionAddedEventArgs(SourceDefinitionDto sourceDefinitionDto)
        {
            SourceDefinitionDto = sourceDefinitionDto;
        }

        public SourceDefinitionDto SourceDefinitionDto { get; }
    }
}
