/*
 * Issues GET requests through a settable HttpClient, resolving each request against BaseAddress
 * when one is set; HttpClient must be assigned before GetAsync is called.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
namespace Core.Utility.Abstractions
{
	public class HttpClientAbstraction : IHttpClientAbstraction
	{
		public HttpClient HttpClient { get; set; }
		public Uri BaseAddress { get; set; }
		public async Task<HttpResponseMessage> GetAsync(string requestUri)
		{
			if (BaseAddress != null)
				return await HttpClient.GetAsync(new Uri(BaseAddress, requestUri ?? string.Empty));
			return await HttpClient.GetAsync(requestUri);
		}
	}
}
