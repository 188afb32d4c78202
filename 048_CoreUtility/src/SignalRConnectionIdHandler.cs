using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Core.Utility
{
    /// <summary>
    /// Sets each request's SignalRConnectionId header to the hub connection's current id, so that a
    /// reconnect never changes a client's shared default headers while other requests are being sent.
    /// </summary>
    public sealed class SignalRConnectionIdHandler : DelegatingHandler
    {
        private readonly Func<string> connectionId;

        public SignalRConnectionIdHandler(Func<string> connectionId, HttpMessageHandler innerHandler)
            : base(innerHandler)
        {
            this.connectionId = connectionId;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var currentConnectionId = this.connectionId();
            if (!string.IsNullOrEmpty(currentConnectionId))
            {
                request.Headers.Remove("SignalRConnectionId");
                request.Headers.Add("SignalRConnectionId", currentConnectionId);
            }

            return base.SendAsync(request, cancellationToken);
        }
    }
}
