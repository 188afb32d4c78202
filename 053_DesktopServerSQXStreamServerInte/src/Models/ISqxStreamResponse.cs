/*
 * Declares a stream request result exposing a stream Uri and failure message.
 */
using System;

namespace DesktopServer.SQXStreamServer.Interface.Models
{
    public interface ISqxStreamResponse
    {
        Uri SqxStreamUri { get; }
        string FailureMessage { get; }
    }
}
