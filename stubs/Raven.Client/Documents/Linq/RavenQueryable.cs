// Replacement for the RavenDB 4 client, which isn't served: the documents are kept on local disk as JSON, with no server.
// A query runs over the documents read from disk when it was opened, so its results are never stale.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Raven.Client.Documents.Session;

namespace Raven.Client.Documents.Linq
{
    internal sealed class RavenQueryable<T> : IRavenQueryable<T>, IDocumentQueryCustomization
    {
        private readonly IQueryable<T> source;

        public RavenQueryable(IEnumerable<T> documents)
        {
            this.source = documents.AsQueryable();
        }

        public Type ElementType => this.source.ElementType;

        public Expression Expression => this.source.Expression;

        public IQueryProvider Provider => this.source.Provider;

        public IRavenQueryable<T> Customize(Action<IDocumentQueryCustomization> action)
        {
            action(this);
            return this;
        }

        public IDocumentQueryCustomization WaitForNonStaleResults(TimeSpan? waitTimeout = null) => this;

        public IEnumerator<T> GetEnumerator() => this.source.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
    }
}
