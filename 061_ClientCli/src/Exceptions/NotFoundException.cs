/*
 * An exception built only from a message and an inner exception.
 */
using System;

namespace Client.Cli.Exceptions
{
    public class NotFoundException : Exception
    {
        public NotFoundException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
