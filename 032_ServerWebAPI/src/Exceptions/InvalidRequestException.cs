/*
 * Carries a reason and an HTTP status with the message; the exception middleware answers with that
 * status and titles its ProblemDetails with the reason's description.
 */
using System.Net;
using Server.WebAPI.Interface.Models.Enums;

namespace Server.WebAPI.Exceptions;

[Serializable]
public class InvalidRequestException : Exception
{
    public InvalidRequestException(InvalidRequestReason invalidRequestReason, HttpStatusCode httpStatusCode, string message = "") : base(message)
    {
        HttpStatusCode = httpStatusCode;
        InvalidRequestReason = invalidRequestReason;
    }

    public InvalidRequestReason InvalidRequestReason { get; }
    public HttpStatusCode HttpStatusCode { get; }
}
