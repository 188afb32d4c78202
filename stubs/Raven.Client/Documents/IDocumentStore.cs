// Replacement for the RavenDB 4 client, which isn't served: the documents are kept on local disk as JSON, with no server.
using System;
using Raven.Client.Documents.Conventions;
using Raven.Client.Documents.Operations;
using Raven.Client.Documents.Session;

namespace Raven.Client.Documents
{
    public interface IDocumentStore : IDisposable
    {
        DocumentConventions Conventions { get; }

        MaintenanceOperationExecutor Maintenance { get; }

        OperationExecutor Operations { get; }

        IDocumentStore Initialize();

        IAsyncDocumentSession OpenAsyncSession();

        IDocumentSession OpenSession();
    }
}
