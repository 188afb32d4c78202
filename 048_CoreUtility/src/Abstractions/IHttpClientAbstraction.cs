/*
 * Contract for GET requests resolved against an optional, settable base address.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
namespace Core.Utility.Abstractions
{
	public interface IHttpClientAbstraction
	{
		System.Uri BaseAddress { get; set; }
		Task<HttpResponseMessage> GetAsync(string requestUri);
	}
}
