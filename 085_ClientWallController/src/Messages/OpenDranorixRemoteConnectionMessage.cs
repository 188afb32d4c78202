/*
 * Mutable payload pairing a source definition with a wall; both start null.
 */
namespace Client.WallController.Messages
{
    using Client.Domain.Sources.Interfaces;

    public class OpenDranorixRemoteConnectionMessage
    {
        public ISourceDefinition SourceDefinition { get; set; }

        public IWall Wall { get; set; }
    }
}
