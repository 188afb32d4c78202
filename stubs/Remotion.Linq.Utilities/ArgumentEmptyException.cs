// Stand-in for re-linq's ArgumentEmptyException (not public in the served Remotion.Linq): thrown when an argument is empty.
namespace Remotion.Linq.Utilities
{
    using System;

    public class ArgumentEmptyException : ArgumentException
    {
        public ArgumentEmptyException(string paramName)
            : base("Parameter '" + paramName + "' cannot be empty.", paramName)
        {
        }
    }
}
