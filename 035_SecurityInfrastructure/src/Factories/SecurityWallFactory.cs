using Core.Utility;
using SecurityInfrastructure.Entities;

namespace SecurityInfrastructure.Factories
{
    /// <summary>
    /// Provides a standardised mechanism for creating new instances of SecurityWall.
    /// </summary>
    public class SecurityWallFactory
    {
        /// <summary>
        /// Creates a new instance of SecurityWall.
        /// </summary>
        /// <param name="name">Name of the wall.</param>
        /// <param name="port">Port that the wall resides on</param>
        /// <param name="server">Server that the wall belongs to.</param>
        /// <returns>A new instance of security wall.</returns>
        public SecurityWall Create(string name, string port, SecurityServer server)
        {
            ValueGuard.ThrowIfNull(server, nameof(server));
            var wall = new SecurityWall(name, port);
            server.AddWall(wall);
            return wall;
        }
    }
}
