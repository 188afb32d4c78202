// Replacement for the RavenDB 4 client, which isn't served: the documents are kept on local disk as JSON, with no server.
using Raven.Client.ServerWide.Operations;

namespace Raven.Client.Documents.Operations
{
    public class MaintenanceOperationExecutor
    {
        public ServerOperationExecutor Server { get; } = new ServerOperationExecutor();
    }
}
