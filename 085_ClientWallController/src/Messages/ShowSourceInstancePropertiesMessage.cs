/*
 * Immutable payload that pairs a display region id with the source definition whose properties are
 * to be shown.
 */
namespace Client.WallController.Messages
{
    using System;

    using Client.Domain.Sources.Interfaces;

    public class ShowSourceInstancePropertiesMessage
    {
        public ShowSourceInstancePropertiesMessage(Guid displayRegionId, ISourceDefinition sourceDefinition)
        {
            this.DisplayRegionId = displayRegionId;
            this.SourceDefinition = sourceDefinition;
        }

        public Guid DisplayRegionId { get; }

        public ISourceDefinition SourceDefinition { get; }
    }
}
