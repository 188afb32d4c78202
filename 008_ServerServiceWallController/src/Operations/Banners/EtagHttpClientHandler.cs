/*
 * HttpClientHandler that remembers the ETag returned for each request URI and sends it back as
 * If-None-Match on later requests to that URI, so an unchanged resource can answer 304. ETags are
 * kept per instance in a dictionary keyed by the URI string. A static semaphore makes sends and
 * cache clearing run one at a time across every instance, which also guards the dictionary from
 * concurrent access.
 */
using Core.Utility;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Banners
{
    public class EtagHttpClientHandler : HttpClientHandler, IEtagHttpClientHandler
    {
        private static readonly SemaphoreSlim SynchronisationSemaphore = new SemaphoreSlim(1, 1);
        private readonly Dictionary<string, string> etagDictionary = new Dictionary<string, string>();

        /// <summary>
        /// Clearing a URI that has no stored ETag changes nothing.
        /// </summary>
        public async Task ClearCacheForUriAsync(string uri)
        {
            ValueGuard.ThrowIfNull(uri, nameof(uri));

            await SynchronisationSemaphore.WaitAsync().ConfigureAwait(false);
            try
            {
                this.etagDictionary.Remove(uri);
            }
            finally
            {
                SynchronisationSemaphore.Release();
            }
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            try
            {
                // Waiting honours the request's cancellation token, so a cancelled request fails
                // before it is sent.
                await SynchronisationSemaphore.WaitAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                throw;
            }

            try
            {
                // When the URI has no entry, etag stays null and the request goes out without
                // If-None-Match.
                this.etagDictionary.TryGetValue(request.RequestUri.ToString(), out var etag);

                if (!string.IsNullOrWhiteSpace(etag))
                {
                    request.Headers.IfNoneMatch.Clear();
                    request.Headers.IfNoneMatch.Add(new EntityTagHeaderValue(etag));
                }

                var result = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);

                // A 304 is not a success status, so a not-modified answer never changes the stored
                // ETags.
                if (result.IsSuccessStatusCode)
                {
                    // Only the first ETag seen for a URI is stored; a newer ETag does not replace
                    // it until ClearCacheForUriAsync removes the entry.
                    if (!string.IsNullOrWhiteSpace(result.Headers.ETag?.Tag) &&
                        !this.etagDictionary.ContainsKey(result.RequestMessage.RequestUri.ToString()))
                    {
                        this.etagDictionary.Add(result.RequestMessage.RequestUri.ToString(), result.Headers.ETag?.Tag);
                    }
                }

                return result;
            }
            finally
            {
                SynchronisationSemaphore.Release();
            }
        }

    }
}
