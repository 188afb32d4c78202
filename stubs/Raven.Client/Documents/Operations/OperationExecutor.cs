// Replacement for the RavenDB 4 client, which isn't served: the documents are kept on local disk as JSON, with no server.
namespace Raven.Client.Documents.Operations
{
    public class OperationExecutor
    {
        private readonly DocumentStorage storage;

        internal OperationExecutor(DocumentStorage storage)
        {
            this.storage = storage;
        }

        public void Send(PatchByQueryOperation operation) => this.storage.PatchCollection(operation.Collection, operation.Script);
    }
}
