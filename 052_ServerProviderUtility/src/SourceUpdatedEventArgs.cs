/*
 * Holds a source's ID and the kind of change made to it.
 */
using System;
using Core.Utility;

namespace Server.Provider.Utility;

public class SourceUpdatedEventArgs
{
    public Guid SourceId { get; set; }
    public SourceChangeType SourceChangeType { get; set; }
}
