// Replacement for the RavenDB 4 client, which isn't served: the documents are kept on local disk as JSON, with no server.
using System;
using Raven.Client.Documents.Linq;

namespace Raven.Client.Documents.Session
{
    public interface IDocumentSession : IDisposable
    {
        IAdvancedSessionOperations Advanced { get; }

        IRavenQueryable<T> Query<T>(string indexName = null, string collectionName = null, bool isMapReduce = false);

        void SaveChanges();
    }
}
