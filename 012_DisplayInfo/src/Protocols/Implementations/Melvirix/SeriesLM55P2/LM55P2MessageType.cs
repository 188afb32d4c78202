/*
 * Message kinds for this series, where each request has an even value and its reply the next odd
 * one, e.g. GetParameter 2 and GetParameterReply 3.
 */
namespace DisplayInfo.Protocols.Implementations.Melvirix.SeriesLM55P2
{
    using Protocols.Connections;

    internal enum LM55P2MessageType
    {
        Command = 0,
        CommandReply = 1,
        GetParameter = 2,
        GetParameterReply = 3,
        SetParameter = 4,
        SetParameterReply = 5,
    }
}
