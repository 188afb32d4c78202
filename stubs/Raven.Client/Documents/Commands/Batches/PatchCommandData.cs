// Replacement for the RavenDB 4 client, which isn't served: the documents are kept on local disk as JSON, with no server.
using Raven.Client.Documents.Operations;

namespace Raven.Client.Documents.Commands.Batches
{
    /// <summary>Patches one document, found by id; a missing document is left alone.</summary>
    public class PatchCommandData : ICommandData
    {
        public PatchCommandData(string id, string changeVector, PatchRequest patch, PatchRequest patchIfMissing)
        {
            this.Id = id;
            this.Patch = patch;
        }

        public string Id { get; }

        public PatchRequest Patch { get; }
    }
}
