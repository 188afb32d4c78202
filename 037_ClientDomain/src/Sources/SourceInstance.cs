/*
 * Holds only a source instance's identifier, readable and settable by any caller.
 */
using System;

namespace Client.Domain.Sources
{
    public class SourceInstance : ISourceInstance
    {
        public Guid SourceInstanceId { get; set; }
    }
}
