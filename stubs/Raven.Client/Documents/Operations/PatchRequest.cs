// Replacement for the RavenDB 4 client, which isn't served: the documents are kept on local disk as JSON, with no server.
namespace Raven.Client.Documents.Operations
{
    /// <summary>A JavaScript patch, run with "this" as the document.</summary>
    public class PatchRequest
    {
        public string Script { get; set; }
    }
}
