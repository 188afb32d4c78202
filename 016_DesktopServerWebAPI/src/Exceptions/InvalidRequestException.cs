/*
 * Exception that carries an InvalidRequestReason and the HttpStatusCode a handler should answer
 * with; the message defaults to empty when omitted.
 */
using DesktopServer.WebAPI.Enums;
using System;
using System.Net;

namespace DesktopServer.WebAPI.Exceptions
{
    [Serializable]
    public class InvalidRequestException : Exception
    {
        public InvalidRequestException(InvalidRequestReason invalidRequestReason, HttpStatusCode httpStatusCode, string message = "") : base(message)
        {
            HttpStatusCode = httpStatusCode;
            InvalidRequestReason = invalidRequestReason;
        }

        public InvalidRequestReason InvalidRequestReason { get; }
        /// <summary>
        /// Settable, unlike the reason, so the status can be changed after construction.
        /// </summary>
        public HttpStatusCode HttpStatusCode { get; set; }
    }
}
