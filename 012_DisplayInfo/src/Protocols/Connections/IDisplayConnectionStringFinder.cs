namespace DisplayInfo.Protocols.Connections {
    public interface IDisplayConnectionStringFinder {
        /// <summary>
        /// Gets a connection string for a screen (0-based).
        /// </summary>
        /// <param name="screenIndex">The screen index.</param>
        /// <returns>Returns the connection string or null if none is assigned.</returns>
        string GetConnectionString(int screenIndex);

        bool IsScreenSupported(int screenIndex);
        bool IsScreenConfigured(int screenIndex);
    }
}
