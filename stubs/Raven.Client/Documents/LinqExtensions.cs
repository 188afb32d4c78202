// Replacement for the RavenDB 4 client, which isn't served: the documents are kept on local disk as JSON, with no server.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Raven.Client.Documents.Linq;

namespace Raven.Client.Documents
{
    public static class LinqExtensions
    {
        public static Task<List<T>> ToListAsync<T>(this IQueryable<T> source, CancellationToken token = default) => Task.FromResult(source.ToList());

        public static Task<T> FirstOrDefaultAsync<T>(this IQueryable<T> source, CancellationToken token = default) => Task.FromResult(source.FirstOrDefault());

        public static Task<T> FirstOrDefaultAsync<T>(this IQueryable<T> source, Expression<Func<T, bool>> predicate, CancellationToken token = default) => Task.FromResult(source.FirstOrDefault(predicate));

        public static IRavenQueryable<T> Where<T>(this IRavenQueryable<T> source, Expression<Func<T, bool>> predicate) => source.Where(predicate, true);

        /// <summary>Filters the documents; in memory every comparison is exact.</summary>
        public static IRavenQueryable<T> Where<T>(this IRavenQueryable<T> source, Expression<Func<T, bool>> predicate, bool exact) => new RavenQueryable<T>(Queryable.Where(source, predicate));
    }
}
