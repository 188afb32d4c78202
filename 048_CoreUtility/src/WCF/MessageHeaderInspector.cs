/*
 * Client inspector that adds a header named SessionId, with an empty namespace, to each outgoing
 * request, taking its value from a static property shared by every inspector and thread.
 */
using System.ServiceModel;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;

namespace Core.Utility.WCF
{
    public class MessageHeaderInspector : IClientMessageInspector
    {
        /// <summary>
        /// Process-wide value read at send time, so it must be assigned before calls are made, and
        /// changing it affects every later request on every endpoint.
        /// </summary>
        public static string SessionId { get; set; }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            var messageHeader = new MessageHeader<string>(SessionId);
            var sessionIdHeader = messageHeader.GetUntypedHeader("SessionId", string.Empty);
            request.Headers.Add(sessionIdHeader);
            // Returns no correlation state, since AfterReceiveReply ignores it.
            return null;
        }
    }
}
