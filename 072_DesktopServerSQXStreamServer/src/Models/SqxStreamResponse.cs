/*
 * Immutable result handed to stream requesters, holding the stream address and an optional failure
 * message.
 */
using System;
using DesktopServer.SQXStreamServer.Interface.Models;

namespace DesktopServer.SQXStreamServer.Models
{
    public class SqxStreamResponse : ISqxStreamResponse
    {
        public SqxStreamResponse(Uri sqxStreamUri, string failureMessage = null)
        {
            SqxStreamUri = sqxStreamUri;
            // Left null when omitted; SqxStreamService passes an empty string instead.
            FailureMessage = failureMessage;
        }

        /// <inheritdoc />
        public Uri SqxStreamUri { get; }

        /// <inheritdoc />
        public string FailureMessage { get; }
    }
}
