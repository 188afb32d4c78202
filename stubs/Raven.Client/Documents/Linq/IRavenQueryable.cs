// Replacement for the RavenDB 4 client, which isn't served: the documents are kept on local disk as JSON, with no server.
using System;
using System.Linq;
using Raven.Client.Documents.Session;

namespace Raven.Client.Documents.Linq
{
    public interface IRavenQueryable<T> : IOrderedQueryable<T>
    {
        IRavenQueryable<T> Customize(Action<IDocumentQueryCustomization> action);
    }
}
