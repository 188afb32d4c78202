/*
 * Creates an HttpClient over the given message handler, wrapped in HttpClientAbstraction. The
 * handler is checked with ValueGuard first, and each call yields a new client.
 */
namespace Core.Utility.Factories
{
    using System.Net.Http;
    using Core.Utility.Abstractions;

    public class HttpClientFactory : IHttpClientFactory
    {
        public IHttpClientAbstraction CreateHttpClient(HttpMessageHandler httpMessageHandler)
        {
            ValueGuard.ThrowIfNull(httpMessageHandler, nameof(httpMessageHandler));

            return new HttpClientAbstraction
            {
                HttpClient = new HttpClient(httpMessageHandler),
            };
        }
    }
}
