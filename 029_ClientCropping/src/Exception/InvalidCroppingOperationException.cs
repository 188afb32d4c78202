namespace Client.Cropping.Exception
{
    /// <summary>
    /// Thrown when a cropping change is refused; the message says why and is shown to the user.
    /// </summary>
    public class InvalidCroppingOperationException : System.Exception
    {
        public InvalidCroppingOperationException(string message)
            : base(message)
        {
        }
    }
}
