using System;
using System.Net.Http;

namespace DesktopServer.Core.Remote.ApiClient
{
    /// <summary>
    /// Makes HTTP clients for the Web API of the wall servers that this desktop server runs on this machine
    /// </summary>
    public class WallServerApiClientFactory : IWallServerApiClientFactory
    {
        public HttpClient Create(ushort wallPort)
        {
            return new HttpClient { BaseAddress = new Uri($"http://localhost:{wallPort}/") };
        }
    }

    public interface IWallServerApiClientFactory
    {
        HttpClient Create(ushort wallPort);
    }
}
