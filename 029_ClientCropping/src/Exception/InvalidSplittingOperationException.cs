namespace Client.Cropping.Exception
{
    /// <summary>
    /// Thrown when a splitting change is refused; the message says why and is shown to the user.
    /// </summary>
    public class InvalidSplittingOperationException : System.Exception
    {
        public InvalidSplittingOperationException(string message)
            : base(message)
        {
        }
    }
}
