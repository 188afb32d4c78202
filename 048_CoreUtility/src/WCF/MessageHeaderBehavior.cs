/*
 * Endpoint behavior whose only work is on the client side, where it registers a
 * MessageHeaderInspector so each outgoing request gets the session header; binding, dispatch and
 * validation hooks do nothing.
 */
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;

namespace Core.Utility.WCF
{
    public class MessageHeaderBehavior : IEndpointBehavior
    {
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // Each endpoint gets its own inspector, but the header value comes from the static
            // property that all inspectors share.
            clientRuntime.ClientMessageInspectors.Add(new MessageHeaderInspector());
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }
}
