// Replacement for the RavenDB 4 client, which isn't served: the documents are kept on local disk as JSON, with no server.
using System;

namespace Raven.Client.Documents.Session
{
    public interface IDocumentQueryCustomization
    {
        IDocumentQueryCustomization WaitForNonStaleResults(TimeSpan? waitTimeout = null);
    }
}
