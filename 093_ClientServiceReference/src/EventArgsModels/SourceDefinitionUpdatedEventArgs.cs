/*
 * Wraps a SourceDefinitionDto from the WallServer web API types for event handlers. The reference
 * is kept as passed, with no null check.
 */
using System;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.ServiceReference.EventArgsModels
{
    public class SourceDefinitionUpdatedEventArgs : EventArgs
    {
        public SourceDefinitionUpdatedEventArgs(SourceDefinitionDto sourceDefinitionDto)
        {
            SourceDefinitionDto = sourceDefinitionDto;
        }

        public SourceDefinitionDto SourceDefinitionDto { get; }
    }
}
