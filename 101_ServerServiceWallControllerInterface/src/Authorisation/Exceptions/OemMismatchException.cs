using System;

namespace Server.Service.WallController.Interface.Authorisation.Exceptions
{
    public class OemMismatchException : Exception
    {
        public OemMismatchException(string message)
            : base(message)
        {
        }
    }
}
