using System;

namespace Client.Domain.Sources
{
    /// <summary>
    /// Contract for retrieving a Client Source.
    /// </summary>
    public interface ISourceInstance
    {
        /// <summary>
        /// WallInstance generated source instance identifier.
        /// </summary>
        Guid SourceInstanceId { get; set; }
    }
}
