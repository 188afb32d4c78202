// The error of the desktop server's Web API client: an HTTP answer other than success, with its status and body.
namespace Server.ServiceReference.WebAPI.DesktopServer
{
	using System = global::System;

	public class SwaggerException : System.Exception
	{
		public SwaggerException(string message, int statusCode, string response, System.Exception innerException)
			: base(message + "\n\nStatus: " + statusCode + "\nResponse: \n" + response.Substring(0, response.Length >= 512 ? 512 : response.Length), innerException)
		{
			this.StatusCode = statusCode;
			this.Response = response;
		}

		public int StatusCode { get; private set; }

		public string Response { get; private set; }
	}
}
