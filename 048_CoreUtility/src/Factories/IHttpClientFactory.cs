/*
 * Builds an IHttpClientAbstraction around a caller-supplied HttpMessageHandler, so the handler
 * decides how requests are sent.
 */
using System.Net.Http;
using Core.Utility.Abstractions;
using Core.Utility.Factories;

namespace Core.Utility.Factories
{
    public interface IHttpClientFactory
    {
        IHttpClientAbstraction CreateHttpClient(HttpMessageHandler httpMessageHandler);
    }
}
