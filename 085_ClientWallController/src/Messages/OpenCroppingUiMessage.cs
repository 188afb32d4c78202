/*
 * Immutable payload that pairs a source definition with the kind of editing operation to perform
 * on it.
 */
namespace Client.WallController.Messages
{
    using Client.Cropping.Interface.Enums;
    using Client.Domain.Sources.Interfaces;

    public class OpenCroppingUiMessage
    {
        public OpenCroppingUiMessage(ISourceDefinition source, SourceEditingOperationType operationType)
        {
            this.Source = source;
            this.OperationType = operationType;
        }

        public ISourceDefinition Source { get; }

        public SourceEditingOperationType OperationType { get; }
    }
}
