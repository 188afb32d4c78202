/*
 * Declares one synchronous query that reports whether a source definition, given by Guid, is open.
 */
using System;

namespace Server.Service.WallController.Operations.Sources.Interfaces
{
    public interface ISourceOperation
    {
        bool IsSourceOpen(Guid sourceDefinitionId);
    }
}
