namespace Client.Shell.Services
{
    /// <summary>The purpose of this interface is to expose a service that wrap diagnostic logging of
    /// the <see cref="Client"/> into one service.
    /// </summary>
    public interface IClientLoggingService
    {
        /// <summary>Initialises logging from the <see cref="Client"/>.</summary>
        void Initialise();

        /// <summary>Sets the diagnostic logging state to either enabled or disabled.</summary>
        /// <param name="loggingEnabled">Enable state.</param>
        void SetLoggingStatus(bool loggingEnabled);
    }
}
